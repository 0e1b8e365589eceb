/*
 * Applies database and settings patches 97 to 102, one per button click, as partial-class handlers
 * on the patch history form. Every handler follows the same path: it checks that the previous
 * patch's button is disabled, asks Get_Id whether this patch id is already recorded, and if not
 * sends one SQL batch to the current database and optionally to every company database in
 * objCmp.dtCmpName. Patches 97 and 99 then rewrite grid and print entries in each company's
 * settings file and in the current one. Each handler sets the shared CurrentVerson, date and Msg
 * fields, disables its own button and calls Save. The buttons form a chain, so the handlers must
 * be clicked in id order.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

using LorraTor;
using ClassLibrary1;

namespace ABM_6.MDI
{
    public partial class frmPatchHistory1617 : Form
    {

        /// <summary>
        /// Runs patch 97, which shows one menu entry and rewrites the DBPurchaseRGInvoiceList
        /// section of every settings file.
        /// </summary>
        private void btnPatch97_Click(object sender, EventArgs e)
        {
            // The same id is passed to Get_Id, which gates the SQL, and to Save on both the
            // success and the failure path.
            int id = 97;
            string remark = " INI Changes";
            // fullstatus is the remark unchanged, so Save gets identical remark and status text
            // whether the patch worked or failed.
            string fullstatus = remark;
            // Disabling this button is what lets the next patch's handler pass its own Enabled
            // check.
            Button btn = sender as Button;
            try
            {
                // A patch unlocks only once the previous patch's button is disabled. That happens
                // after its run, and also after a failed run, because the catch block disables the
                // button too.
                if (btnPatch96.Enabled == false)
                {
                    // The SQL runs only while Get_Id finds no record for this id. The
                    // settings-file writes below sit outside this check, so they run again on
                    // every click.
                    if (Get_Id(id) == 0)
                    {
                        // The batch is built by appending to sqlstr, so each added statement must
                        // end with its own semicolon.
                        String sqlstr = "";

                        sqlstr = "";
                        // Only the single menu row with this M_Id is changed; if that id is
                        // absent, the statement affects no rows and raises no error.
                        sqlstr = sqlstr + "  UPDATE  `m_menumaster` SET `M_Visible`='T' WHERE `M_Id`='203050'; ";

                        // All the statements go into one command text, separated by semicolons,
                        // and are sent in a single ExecuteNonQuery.
                        cn = objCmp.ConnectForReader(0);
                        // The command text is the whole batch, so a failure in any statement stops
                        // the rest and jumps to the catch block.
                        MySqlCommand cmd = new MySqlCommand(sqlstr, cn);

                        // If this throws, the settings-file loop below is skipped, yet the catch
                        // block still calls Save and disables the button.
                        cmd.ExecuteNonQuery();

                        // "T" repeats the same SQL on every company database in dtCmpName. A
                        // connection that comes back null is skipped without an error.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            // Each row of dtCmpName stands for one company; its DBName column
                            // picks the database that ConnectForNewConnection opens.
                            for (int i1 = 0; i1 < objCmp.dtCmpName.Rows.Count; i1++)
                            {
                                string CnName1 = objCmp.dtCmpName.Rows[i1]["DBName"].ToString();
                                // cn is a form field, so after this loop it holds the last
                                // connection value returned, which may be null.
                                cn = objCmp.ConnectForNewConnection(CnName1);
                                if (cn != null)
                                {
                                    // A new command is built for each connection because a
                                    // MySqlCommand is tied to the connection it was created with.
                                    cmd = new MySqlCommand(sqlstr, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }

                    }

                    // This loop runs Rows.Count + 1 times. The extra last pass writes the current
                    // company's settings file, taken from Program.oGlobal. With 3 companies
                    // listed, passes 0 to 2 use each row's CmpINI and pass 3 uses the current
                    // file.
                    for (int st = 0; st < objCmp.dtCmpName.Rows.Count + 1; st++)
                    {

                        // CompanyIni names the settings file that INIAccess.INIWrite targets on
                        // this pass.
                        string CompanyIni = "";
                        // This test is true only on the last pass, when st equals Rows.Count; with
                        // an empty list, that single pass writes just the current company file.
                        if (st >= objCmp.dtCmpName.Rows.Count)
                        {
                            CompanyIni = Program.oGlobal.CompanyIni;
                        }
                        else
                        {
                            // The CmpINI column gives the settings-file path for the company in
                            // row st.
                            CompanyIni = objCmp.dtCmpName.Rows[st]["CmpINI"].ToString();

                        }

                        // Entries InvoiceTypeNew0 to InvoiceTypeNew4 below must agree with
                        // InvoiceTypeCount = 5.
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "MaxCounter1", "20");
                        // Each InvoiceTypeNew value has three comma-separated parts: caption,
                        // report name and a T/F flag; here only entry 0 carries T.
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "InvoiceTypeNew0", "Original,rptGRPurchaseDReport,T");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "InvoiceTypeNew1", "Duplicate,rptGRPurchaseDReport,F");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "InvoiceTypeNew2", "Transport,rptGRPurchaseDReport,F");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "InvoiceTypeNew3", "Agent Copy,rptGRPurchaseDReport,F");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "InvoiceTypeNew4", "Triplicate,rptGRPurchaseDReport,F");
                        
                        // These section-level keys are overwritten on every run, so manual edits
                        // to them in any listed file are lost on each click.
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "GridWidth", "993");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "WithAddress", "T");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "PrintPreview", "T");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "InvTypeOption", "T");
                        // InvoiceTypeCount tells the reader how many InvoiceTypeNew entries to
                        // load; with 5, entries 0 through 4 are read.
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "InvoiceTypeCount", "5");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "Period", "D");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "PeriodDays", "6");
                        // NoOfCols = 58 must equal the number of column entries, C00_Name through
                        // C57_Name. Adding or removing a column means changing this count as well.
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "NoOfCols", "58");
                        // Each C##_Name value follows this layout: field, caption, visible T/F,
                        // width, header alignment, cell alignment. For example, C16
                        // "IM_GTotalAmt01,TotalAmt,T,82,1,3" is a visible column 82 wide with its
                        // cells right-aligned.
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C00_Desc", "Column_Id,Column_Name,Visibile,Col_Width,ColHeader_Alignment,Col_Alignment 1-Left, 2-Center, 3-Right, 0-General");
                        // C00 is the checkbox column, 20 wide, visible and left-aligned in both
                        // header and cells.
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C00_Name", "chk,chk,T,20,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C01_Name", "No.,No.,F,20,1,1");
                        // Hidden columns still carry a width; C02 is hidden with width 40, so a
                        // grid that reveals it later has a size ready.
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C02_Name", "IM_Id,Invoice Id,F,40,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C03_Name", "IM_InvoiceNo,Pur.No,T,49,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C04_Name", "IM_Date,Inv.Date,T,67,1,2");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C05_Name", "IM_CustRefNo,PInv.No,T,58,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C06_Name", "IM_ChallanNo,ChallanNo,F,90,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C07_Name", "IM_ChallanDate,Date,F,67,1,2");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C08_Name", "IM_OrderNo,OrderNo,F,90,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C09_Name", "IM_OrderDate,Date,F,67,1,2");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C10_Name", "IM_LrNo,LrNo,T,90,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C11_Name", "IM_LrDate,Lrdate,T,67,1,2");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C12_Name", "CustName,Supplier Name,T,188,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C13_Name", "City, City,T,79,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C14_Name", "AgentName,Agent Name,T,100,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C15_Name", "IM_AgentCommPer,AgentC.Per,F,51,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C16_Name", "IM_GTotalAmt01,TotalAmt,T,82,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C17_Name", "IM_GDiscAmt,DiscAmt,T,82,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C18_Name", "IM_GTaxable,Taxable,T,82,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C19_Name", "IM_GCGST,CGST,T,82,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C20_Name", "IM_GSGST,SGST,T,82,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C21_Name", "IM_GIGST,IGST,T,82,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C22_Name", "IM_GST,GST,T,82,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C23_Name", "IM_BillAmt,Amount,T,82,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C24_Name", "BankCashAmt,BankCashAmt,F,82,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C25_Name", "GRAmt,GRAmt,F,82,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C26_Name", "RDAmt,RDAmt,F,82,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C27_Name", "DiscAmt,DiscAmt,F,82,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C28_Name", "RcvdAmount,Rcvd.Amt,F,82,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C29_Name", "SRAmt,SRAmt,F,60,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C30_Name", "PendingAmt,Pen.Amt,F,82,1,3");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C31_Name", "R_Date,Rcvd.Date,F,76,1,2");
                        // IM_ChallanNo and IM_ChallanDate appear twice: C06 and C07 are hidden at
                        // widths 90 and 67, while C32 and C33 show the same fields at widths 70
                        // and 67.
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C32_Name", "IM_ChallanNo,Challan.No,T,70,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C33_Name", "IM_ChallanDate,Chn.Date,T,67,1,2");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C34_Name", "HasteName,HasteName,T,100,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C35_Name", "IM_Transport,Transport,T,100,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C36_Name", "IM_DeliveryAt,Deliveryat,T,100,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C37_Name", "IM_CashCredit,Cash/Bank,F,100,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C38_Name", "IM_NoofBale,NoOfBales,T,76,1,1");
                        // IM_OrderNo and IM_OrderDate also repeat: C08 and C09, then C39 and C40,
                        // all hidden.
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C39_Name", "IM_OrderNo,OrderNo,F,67,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C40_Name", "IM_OrderDate,Orderdate,F,67,1,2");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C41_Name", "SalesAcc,SalesAcc,F,66,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C42_Name", "IM_RcvdChallan,RcvdChallan,F,82,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C43_Name", "IM_Remarks1,Remarks,T,100,1,1");
                        // IM_CustRefNo is visible as PInv.No in C05 and hidden as LotNo here, so
                        // one field backs two captions.
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C44_Name", "IM_CustRefNo,LotNo,F,70,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C45_Name", "IM_OtherRef,JobNo,F,77,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C46_Name", "IM_HasteId,HasteId,F,120,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C47_Name", "VchNo,VchNo,F,69,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C48_Name", "IM_SalesAccId,SalesAccId,F,60,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C49_Name", "IM_CustId,CustIs,F,60,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C50_Name", "Flag,Flag,F,60,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C51_Name", "AgentCommId,AgentCommId,F,60,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C52_Name", "IM_Year,IM_Year,F,60,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C53_Name", "IM_PymtDays,PymtDays,F,60,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C54_Name", "DueDays,DueDays,F,60,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C55_Name", "IM_RClear,Clear,F,60,1,1");
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C56_Name", "IM_RMClear,MClear,F,60,1,1");
                        // C57 is the last entry, so indices 00 to 57 give the 58 columns that
                        // NoOfCols declares.
                        INIAccess.INIWrite(CompanyIni, "DBPurchaseRGInvoiceList", "C57_Name", "IM_CommId,AgentCommId,F,60,1,1");

                    }

                    // CurrentVerson and date are set before Save is called for this patch id.
                    CurrentVerson = "6.2.99.13" + Environment.NewLine;
                    // ParseExact throws if the text does not match dd/MM/yyyy exactly; a throw
                    // here would take the failure path.
                    date = DateTime.ParseExact("30/08/2017".ToString(), "dd/MM/yyyy", CultureInfo.InvariantCulture);

                    // The button is disabled before Save, so it stays disabled even if Save then
                    // throws into the catch block.
                    btn.Enabled = false;

                    // Msg is a shared form field that each handler overwrites before showing it.
                    Msg = "Success........" + Environment.NewLine;

                    // Success is recorded before the message box appears, so the record exists
                    // even if the user closes the app at the prompt.
                    Save(id, "PatchUser", remark, fullstatus);

                    MessageBox.Show(Msg);
                }
                else
                {
                    // On this path nothing is saved and the button stays enabled, so the patch can
                    // be retried after the previous one runs.
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown in the try block lands here, whether from SQL, a
                // settings-file write, date parsing or Save.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);

                // If the Save in the try block was the call that threw, Save runs a second time
                // here with the same arguments.
                Save(id, "PatchUser", remark, fullstatus);

                // Disabling the button after a failure still unlocks the next patch, so the chain
                // can go on past a failed step.
                btn.Enabled = false;
            }
        }

        /// <summary>
        /// Runs patch 98: three data updates on accounts, states and vouchers, with no
        /// settings-file writes.
        /// </summary>
        private void btnPatch98_Click(object sender, EventArgs e)
        {
            int id = 98;
            string remark = " INI Changes";
            string fullstatus = remark;
            Button btn = sender as Button;
            try
            {
                // Like every handler here, this depends only on the previous button's Enabled
                // state, not on whether that patch's Save succeeded.
                if (btnPatch97.Enabled == false)
                {


                    // Once id 98 is recorded, a later click skips the SQL and only redoes the
                    // version, message and Save steps.
                    if (Get_Id(id) == 0)
                    {
                        String sqlstr = "";


                        sqlstr = "";
                        // Null Aadhaar values become empty strings, so afterwards the column holds
                        // '' rather than null for these rows.
                        sqlstr = sqlstr + " update account_detail set ad_aadharNo = '' where isnull(ad_aadharNo) or ad_aadharNo = ''; " + Environment.NewLine;
                        // The state row with S_Id 5 is renamed; other rows of z_state_master are
                        // left as they are.
                        sqlstr = sqlstr + " UPDATE `z_state_master` SET `S_Name`='Uttarakhand' WHERE `S_Id`='5'; " + Environment.NewLine;
                        // Bank dates from years before 2011 are cleared to null. Rows with a null
                        // bank date are not matched by the year test.
                        sqlstr = sqlstr + " update vouchers set V_Bankdate  = null  where year(V_Bankdate)  < 2011; ";

                        MySqlCommand cmd = new MySqlCommand(sqlstr, cn);

                        cn = objCmp.ConnectForReader(0);
                        cmd.ExecuteNonQuery();

                        // The comparison is an exact, case-sensitive match on "T"; any other value
                        // limits the patch to the current database.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i1 = 0; i1 < objCmp.dtCmpName.Rows.Count; i1++)
                            {
                                string CnName1 = objCmp.dtCmpName.Rows[i1]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CnName1);
                                if (cn != null)
                                {
                                    cmd = new MySqlCommand(sqlstr, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }

                    }

                    // Each patch writes its own version string into the shared CurrentVerson field
                    // just before Save uses it.
                    CurrentVerson = "6.2.99.15" + Environment.NewLine;
                    date = DateTime.ParseExact("31/08/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);

                    btn.Enabled = false;

                    Msg = "Success........" + Environment.NewLine;

                    // Save is called on each successful click, including clicks where Get_Id found
                    // the id already recorded and the SQL was skipped.
                    Save(id, "PatchUser", remark, fullstatus);

                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                // The failure message gives no detail, because the caught exception is not shown
                // or logged here.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);

                Save(id, "PatchUser", remark, fullstatus);

                btn.Enabled = false;
            }
        }
        /// <summary>
        /// Runs patch 99: copies a discount rate into a remark column for one tax type, then
        /// rewrites two DiscP column entries in four grid sections.
        /// </summary>
        private void btnPatch99_Click(object sender, EventArgs e)
        {
            int id = 99;
            string remark = " INI Changes";
            string fullstatus = remark;
            Button btn = sender as Button;
            try
            {
                if (btnPatch98.Enabled == false)
                {


                    // The settings-file writes further down sit outside this check, so they repeat
                    // on each click, as in patch 97.
                    if (Get_Id(id) == 0)
                    {
                        String sqlstr = "";


                        sqlstr = "";
                        // For invoices with tax type 10, IT_DisPer is copied into IT_Remark4. Both
                        // transaction tables are matched through invoice_master ids.
                        sqlstr = sqlstr + " update invoice_transaction set IT_Remark4 = IT_DisPer where IT_Id IN(select IM_Id from invoice_master where IM_TaxTypeId =10); " + Environment.NewLine;
                        sqlstr = sqlstr + " update purchase_transaction set IT_Remark4 = IT_DisPer where IT_Id IN(select IM_Id from invoice_master where IM_TaxTypeId =10); " + Environment.NewLine;


                        MySqlCommand cmd = new MySqlCommand(sqlstr, cn);

                        cn = objCmp.ConnectForReader(0);
                        cmd.ExecuteNonQuery();

                        // In all-company mode the copy also runs on each listed database, and each
                        // database uses its own invoice_master for the subquery.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i1 = 0; i1 < objCmp.dtCmpName.Rows.Count; i1++)
                            {
                                string CnName1 = objCmp.dtCmpName.Rows[i1]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CnName1);
                                if (cn != null)
                                {
                                    cmd = new MySqlCommand(sqlstr, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }

                    }


                    // This is the same Rows.Count + 1 pass as in patch 97: every listed company
                    // file, then the current company file.
                    for (int st = 0; st < objCmp.dtCmpName.Rows.Count + 1; st++)
                    {

                        // The same file-selection rule as patch 97 applies: listed company files
                        // first, then Program.oGlobal.CompanyIni on the last pass.
                        string CompanyIni = "";
                        if (st >= objCmp.dtCmpName.Rows.Count)
                        {
                            CompanyIni = Program.oGlobal.CompanyIni;
                        }
                        else
                        {
                            CompanyIni = objCmp.dtCmpName.Rows[st]["CmpINI"].ToString();

                        }


                        // In each grid section below, C40 shows DiscP and C41 holds the same field
                        // hidden.
                        INIAccess.INIWrite(CompanyIni, "SalesGInvoiceNew", "C40_Name", "DiscP,DiscP,T,60,1,3");
                        // Only the C40 and C41 keys are written, so the other column entries and
                        // NoOfCols in each section stay as they were.
                        INIAccess.INIWrite(CompanyIni, "SalesGInvoiceNew", "C41_Name", "DiscP,DiscP,F,60,1,3");


                        // The same pair is written to each of the four sections, so any change to
                        // the DiscP layout has to be made in all four.
                        INIAccess.INIWrite(CompanyIni, "SalesGInvoiceNewLornelio", "C40_Name", "DiscP,DiscP,T,60,1,3");
                        INIAccess.INIWrite(CompanyIni, "SalesGInvoiceNewLornelio", "C41_Name", "DiscP,DiscP,F,60,1,3");


                        // PurchaseJobworkGNew gets the same visible C40 and hidden C41 as the
                        // sales sections.
                        INIAccess.INIWrite(CompanyIni, "PurchaseJobworkGNew", "C40_Name", "DiscP,DiscP,T,60,1,3");
                        INIAccess.INIWrite(CompanyIni, "PurchaseJobworkGNew", "C41_Name", "DiscP,DiscP,F,60,1,3");


                        // PurchaseGInvoiceNew is the last of the four sections written on each
                        // pass.
                        INIAccess.INIWrite(CompanyIni, "PurchaseGInvoiceNew", "C40_Name", "DiscP,DiscP,T,60,1,3");
                        INIAccess.INIWrite(CompanyIni, "PurchaseGInvoiceNew", "C41_Name", "DiscP,DiscP,F,60,1,3");

                    }

                    // The version and date are set after all settings-file passes have finished,
                    // so a failed write never reaches this step.
                    CurrentVerson = "6.2.99.18" + Environment.NewLine;
                    date = DateTime.ParseExact("02/09/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);

                    btn.Enabled = false;

                    Msg = "Success........" + Environment.NewLine;

                    Save(id, "PatchUser", remark, fullstatus);

                    MessageBox.Show(Msg);
                }
                else
                {
                    // Refused clicks leave the fields CurrentVerson, date and Msg untouched.
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                // If a write fails partway, the earlier files keep their new entries and the patch
                // is still saved.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);

                Save(id, "PatchUser", remark, fullstatus);

                btn.Enabled = false;
            }
        }


        /// <summary>
        /// Runs patch 100: renames one state and adds a nullable IT_GSTPer decimal column to six
        /// transaction tables.
        /// </summary>
        private void btnPatch100_Click(object sender, EventArgs e)
        {
            int id = 100;
            string remark = " INI Changes";
            string fullstatus = remark;
            Button btn = sender as Button;
            try
            {
                if (btnPatch99.Enabled == false)
                {


                    // The schema changes below must never run twice on the same database, so this
                    // check guards the whole batch.
                    if (Get_Id(id) == 0)
                    {
                        String sqlstr = "";


                        sqlstr = "";
                        // Only the state with S_Id 21 is renamed by this statement.
                        sqlstr = sqlstr + " UPDATE  `z_state_master` SET `S_Name`='Odisha' WHERE `S_Id`='21'; ";



                        // ADD COLUMN fails in MySQL if the column already exists. The Get_Id check
                        // keeps this batch from being sent twice to the same database through this
                        // screen.
                        sqlstr = sqlstr + " ALTER TABLE  jobwork_transaction  ADD COLUMN  IT_GSTPer  DECIMAL(18,2) NULL  AFTER  IT_IGSTAmt  ; " + Environment.NewLine;
                        // Each ALTER places IT_GSTPer after IT_IGSTAmt, so every one of the six
                        // tables must already have IT_IGSTAmt or the batch fails at that table.
                        sqlstr = sqlstr + " ALTER TABLE  order_transaction  ADD COLUMN  IT_GSTPer  DECIMAL(18,2) NULL  AFTER  IT_IGSTAmt  ; " + Environment.NewLine;
                        sqlstr = sqlstr + " ALTER TABLE  purchasechallan_transaction  ADD COLUMN  IT_GSTPer  DECIMAL(18,2) NULL  AFTER  IT_IGSTAmt  ; " + Environment.NewLine;
                        sqlstr = sqlstr + " ALTER TABLE  purchase_transaction  ADD COLUMN  IT_GSTPer  DECIMAL(18,2) NULL  AFTER  IT_IGSTAmt  ; " + Environment.NewLine;
                        sqlstr = sqlstr + " ALTER TABLE  challan_transaction  ADD COLUMN  IT_GSTPer  DECIMAL(18,2) NULL  AFTER  IT_IGSTAmt  ; " + Environment.NewLine;
                        // In MySQL each ALTER TABLE commits on its own, so a failure partway
                        // leaves the earlier tables altered while the catch block still records
                        // the patch.
                        sqlstr = sqlstr + " ALTER TABLE  invoice_transaction  ADD COLUMN  IT_GSTPer  DECIMAL(18,2) NULL  AFTER  IT_IGSTAmt  ; " + Environment.NewLine;



                        MySqlCommand cmd = new MySqlCommand(sqlstr, cn);

                        cn = objCmp.ConnectForReader(0);
                        cmd.ExecuteNonQuery();

                        // If a listed database already has the column, ExecuteNonQuery throws and
                        // the databases after it in the loop are not reached.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i1 = 0; i1 < objCmp.dtCmpName.Rows.Count; i1++)
                            {
                                string CnName1 = objCmp.dtCmpName.Rows[i1]["DBName"].ToString();
                                // A null connection skips that database without a message, so it
                                // silently misses the new column.
                                cn = objCmp.ConnectForNewConnection(CnName1);
                                if (cn != null)
                                {
                                    cmd = new MySqlCommand(sqlstr, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }

                    }

                    // The version string identifies this patch's schema level in the later Save
                    // call.
                    CurrentVerson = "6.2.99.22" + Environment.NewLine;
                    date = DateTime.ParseExact("05/09/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);

                    btn.Enabled = false;

                    Msg = "Success........" + Environment.NewLine;

                    Save(id, "PatchUser", remark, fullstatus);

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

                Save(id, "PatchUser", remark, fullstatus);

                btn.Enabled = false;
            }
        }

        /// <summary>
        /// Runs patch 101: widens the R_No column of the reference table.
        /// </summary>
        private void btnPatch101_Click(object sender, EventArgs e)
        {
            int id = 101;
            string remark = " INI Changes";
            string fullstatus = remark;
            Button btn = sender as Button;
            try
            {
                if (btnPatch100.Enabled == false)
                {


                    // As with the other schema changes, the record checked here is what keeps the
                    // ALTER from being sent again through this screen.
                    if (Get_Id(id) == 0)
                    {
                        String sqlstr = "";


                        sqlstr = "";
                        // R_No is widened in place. It stays nullable with a null default.
                        sqlstr = sqlstr + " ALTER TABLE `reference` CHANGE COLUMN `R_No` `R_No` VARCHAR(45000) NULL DEFAULT NULL  ;  ";


                        MySqlCommand cmd = new MySqlCommand(sqlstr, cn);

                        cn = objCmp.ConnectForReader(0);
                        cmd.ExecuteNonQuery();

                        // In all-company mode each listed database gets the same column change,
                        // one connection at a time.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i1 = 0; i1 < objCmp.dtCmpName.Rows.Count; i1++)
                            {
                                string CnName1 = objCmp.dtCmpName.Rows[i1]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CnName1);
                                if (cn != null)
                                {
                                    cmd = new MySqlCommand(sqlstr, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }

                    }

                    // Patches 100 and 101 set the same date and differ in their version strings.
                    CurrentVerson = "6.2.99.23" + Environment.NewLine;
                    date = DateTime.ParseExact("05/09/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);

                    btn.Enabled = false;

                    Msg = "Success........" + Environment.NewLine;

                    // Save follows the button being disabled, the same order used by every handler
                    // in this file.
                    Save(id, "PatchUser", remark, fullstatus);

                    MessageBox.Show(Msg);



                }
                else
                {
                    // This refusal also appears if patch 100 was never clicked during this
                    // session's run of the form.
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                // A failure here leaves R_No unchanged in any database not yet reached and still
                // records the patch.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);

                Save(id, "PatchUser", remark, fullstatus);

                btn.Enabled = false;
            }
        }

        /// <summary>
        /// Runs patch 102: fills the IT_GSTPer column, added by patch 100, from the existing
        /// tax-rate columns.
        /// </summary>
        private void btnPatch102_Click(object sender, EventArgs e)
        {
            int id = 102;
            // Unlike the earlier handlers, this one saves the remark " Database Changes".
            string remark = " Database Changes";
            string fullstatus = remark;
            Button btn = sender as Button;
            try
            {
                if (btnPatch101.Enabled == false)
                {


                    // The updates need IT_GSTPer to exist, which the button chain ensures by
                    // requiring patches 100 and 101 to be clicked first.
                    if (Get_Id(id) == 0)
                    {
                        String sqlstr = "";


                        // For example, a row with SGST 9, CGST 9 and IGST 0 gets 18 from the first
                        // statement, and a row with IGST 18 gets 18 from the second.
                        sqlstr = "";
                        // Rows with both SGST and CGST get a combined rate here. IGST rows are
                        // then set by the next statement, which runs afterwards, so for a row
                        // matching both, the IGST value wins.
                        sqlstr = sqlstr + " update  invoice_transaction set IT_GSTPer = IT_SGSTPer + IT_SGSTPer where IT_SGSTPer > 0  and  IT_CGSTPer > 0; " + Environment.NewLine;
                        // A row with no positive SGST, CGST or IGST rate keeps IT_GSTPer as it
                        // was, null unless it was set before.
                        sqlstr = sqlstr + " update  invoice_transaction set IT_GSTPer = IT_IGSTPer  where IT_IGSTPer > 0;   " + Environment.NewLine;



                        MySqlCommand cmd = new MySqlCommand(sqlstr, cn);

                        cn = objCmp.ConnectForReader(0);
                        cmd.ExecuteNonQuery();

                        // Only invoice_transaction is filled; the other five tables that received
                        // IT_GSTPer in patch 100 keep null values.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            for (int i1 = 0; i1 < objCmp.dtCmpName.Rows.Count; i1++)
                            {
                                string CnName1 = objCmp.dtCmpName.Rows[i1]["DBName"].ToString();
                                cn = objCmp.ConnectForNewConnection(CnName1);
                                // A database whose connection comes back null keeps IT_GSTPer
                                // unfilled, and no message reports it.
                                if (cn != null)
                                {
                                    cmd = new MySqlCommand(sqlstr, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }

                    }

                    // This is the last version string set in this file, so after patch 102
                    // CurrentVerson holds it.
                    CurrentVerson = "6.2.99.25" + Environment.NewLine;
                    date = DateTime.ParseExact("06/09/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);

                    btn.Enabled = false;

                    Msg = "Success........" + Environment.NewLine;

                    // Recording patch 102 means a later click skips both updates, so IT_GSTPer is
                    // not refreshed for invoice rows added afterwards.
                    Save(id, "PatchUser", remark, fullstatus);

                    MessageBox.Show(Msg);
                }
                else
                {
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception ex)
            {
                // Both update statements are plain UPDATEs, so a failure in the second leaves the
                // first one's changes in place.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);

                // The failure record uses the same remark and status as success, so the saved text
                // alone does not tell the two apart.
                Save(id, "PatchUser", remark, fullstatus);

                // With this button disabled, patch 102 cannot be clicked again without reopening
                // the form.
                btn.Enabled = false;
            }
        }

    }
}
