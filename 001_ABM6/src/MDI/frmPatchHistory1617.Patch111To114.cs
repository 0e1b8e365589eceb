/*
 * Event handlers for four database and INI patches, numbered 111 to 114, each run from its own
 * button on the patch-history form. A handler runs only when the previous patch's button is
 * already disabled. It disables its own button both on success and when an exception is caught, so
 * the chain moves forward even after a failure. Each handler first sets the form-level
 * CurrentVerson and date fields, then applies SQL through connections obtained from objCmp or
 * rewrites list-column settings in every company INI file plus the global company INI, and finally
 * records the patch through Save. Patches 111 and 114 call Get_Id so that their database
 * statements run only when it returns zero for the patch number.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using LorraTor;
using MySql.Data.MySqlClient;

namespace ABM_6.MDI
{
    public partial class frmPatchHistory1617 : Form
    {
        #region Event

        /// <summary>
        /// Patch 111 covers eight listed database codes. For them it removes or corrects a few
        /// specific voucher and reference rows in three fixed databases, then rewrites the whole
        /// DBSalesInvoiceList column layout; for any other database it does neither, but still
        /// disables the button and records the patch.
        /// </summary>
        private void btnPatch111_Click(object sender, EventArgs e)
        {
            // Num identifies this patch to both Get_Id and Save.
            int Num = 111;
            string Details = " INI Changes";
            // CurrentVerson and date are form-level fields that each handler overwrites before
            // calling Save, so they hold the values of whichever patch ran last.
            CurrentVerson = "6.2.99.51" + Environment.NewLine;
            // The date is read as day/month/year whatever the current culture.
            date = DateTime.ParseExact("19/09/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
            // Stays true if any of the correction statements below throws, and the catch block
            // reads it.
            bool dbFixPending = false;
            string Remarks = Details;
            // The handler disables whichever button raised the event, through this cast of sender.
            Button btn = sender as Button;
            try
            {
                // Patch 110's button being disabled is the only precondition checked before
                // anything is changed.
                if (btnPatch110.Enabled == false)
                {
                    // Program.DBName must equal one of these eight codes exactly; the ==
                    // comparison is case-sensitive.
                    if (Program.DBName == "MIC" || Program.DBName == "MIT" || Program.DBName == "SIE" || Program.DBName == "SRE" || Program.DBName == "SYT" || Program.DBName == "VVC" || Program.DBName == "VVL" || Program.DBName == "VVV")
                    {
                        // The row corrections run only when Get_Id returns zero for 111, while the
                        // INI rewrite below runs for these eight codes regardless.
                        if (Get_Id(Num)==0)
                        {
                            dbFixPending = true;
                            string sSql = "";

                            // Each correction opens a connection to a fixed database by name,
                            // whichever of the eight databases is current, and that correction is
                            // silently skipped when the connection comes back null.
                            cn = objCmp.ConnectForNewConnection("SIE");
                            if (cn != null)
                            {
                                // The V_EntryType condition limits the delete to rows with this
                                // V_Id that also have entry type 'C'.
                                sSql = " delete from vouchers where V_Id = 161710400001 and V_EntryType = 'C'; ";
                                MySqlCommand cmd1 = new MySqlCommand(sSql, cn);
                                cmd1.ExecuteNonQuery();
                            }

                            cn = objCmp.ConnectForNewConnection("SYT");
                            if (cn != null)
                            {
                                // Only rows with this V_Id whose V_AccId is zero are removed.
                                sSql = " delete from vouchers where V_Id = 171810400013 and V_AccId = 0;  ";
                                MySqlCommand cmd1 = new MySqlCommand(sSql, cn);
                                cmd1.ExecuteNonQuery();
                            }

                            cn = objCmp.ConnectForNewConnection("VVC");
                            if (cn != null)
                            {
                                // Four statements are sent as one command text and run in order,
                                // so a failure part way leaves the earlier ones applied and
                                // dbFixPending still true.
                                sSql = "";
                                // Resets R_Clear to 'F' on the R_Type 'I' reference 161710100022,
                                // while the 'RCPT' entry 171810500000 is removed from vouchers,
                                // reference_transaction and reference.
                                sSql = sSql + " update Reference set R_Clear = 'F' where R_Id = 161710100022 and R_Type = 'I'; " + Environment.NewLine;
                                sSql = sSql + " delete from vouchers where V_Id = 171810500000 and V_EntryType = 'RCPT'; " + Environment.NewLine;
                                sSql = sSql + " delete from reference_transaction where R_Id =171810500000 and R_Type = 'RCPT'; " + Environment.NewLine;
                                sSql = sSql + " delete from reference where R_Id =171810500000  and R_Type = 'RCPT'; " + Environment.NewLine;
                                MySqlCommand cmd1 = new MySqlCommand(sSql, cn);
                                cmd1.ExecuteNonQuery();
                            }
                            // Reached only when all three correction blocks finished without an
                            // exception.
                            dbFixPending = false;
                        }
                        int i;
                        // The loop runs one pass more than there are company rows. With 3 rows, i
                        // = 0, 1 and 2 write each row's CmpINI file and i = 3 writes
                        // Program.oGlobal.CompanyIni, four files in all.
                        for (i = 0; i < objCmp.dtCmpName.Rows.Count + 1; i++)
                        {
                            string filepath = "";
                            if ((i < (objCmp.dtCmpName.Rows.Count)))
                            {
                                filepath = objCmp.dtCmpName.Rows[i]["CmpINI"].ToString();
                            }
                            else
                            {
                                filepath = Program.oGlobal.CompanyIni;
                            }


                            // NoOfCols must agree with the keys that follow: C00_Name through
                            // C46_Name make 47 entries, each value holding six comma-separated
                            // items. Adding or removing a column means renumbering the keys and
                            // changing this count.
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "NoOfCols", "47");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C00_Name", "chk,chk,T,20,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C01_Name", "No.,No.,F,20,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C02_Name", "IM_Id,Invoice Id,F,40,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C03_Name", "IM_InvoiceNo,Inv.No,T,49,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C04_Name", "IM_Date,Inv.Date,T,67,1,2");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C05_Name", "IM_LrNo,LrNo,T,90,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C06_Name", "IM_LrDate,Lrdate,T,67,1,2");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C07_Name", "CustName,Customer Name,T,188,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C08_Name", "City, City,T,79,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C09_Name", "IM_OrderNo,OrderNo,T,67,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C10_Name", "IM_OrderDate,Orderdate,T,67,1,2");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C11_Name", "AgentName,Agent Name,T,100,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C12_Name", "IM_AgentCommPer,AgentC.Per,T,51,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C13_Name", "HasteName,HasteName,T,100,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C14_Name", "IM_ChallanNo,Challan.No,T,70,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C15_Name", "IM_ChallanDate,Chn.Date,T,67,1,2");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C16_Name", "IM_Transport,Transport,T,100,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C17_Name", "IM_BillAmt,Amount,T,85,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C18_Name", "IM_Chrg1Amt,BankCashAmt,T,82,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C19_Name", "IM_Chrg2Amt,GRAmt,T,77,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C20_Name", "IM_Chrg3Amt,RDAmt,T,74,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C21_Name", "IM_Chrg4Amt,DiscAmt,T,75,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C22_Name", "IM_NetAmt,RcvdAmt,T,82,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C23_Name", "IM_GrAmt,SRAmt,T,60,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C24_Name", "PendingAmt,Pen.Amt,T,75,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C25_Name", "IM_RcvdDate,Rcvd.Date,T,71,1,2");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C26_Name", "IM_VchNo,VchNo,T,69,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C27_Name", "IM_GrNo,SrNo,T,69,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C28_Name", "IM_GrDate,SRDate,T,70,1,2");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C29_Name", "IM_BaleNo,BaleNo,T,57,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C30_Name", "IM_NoofBale,NoOfBales,T,72,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C31_Name", "IM_DeliveryAt,Deliveryat,T,100,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C32_Name", "IM_CashCredit,Cash/Bank,T,74,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C33_Name", "SalesAcc,SalesAcc,T,66,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C34_Name", "IM_RcvdChallan,RcvdChallan,T,82,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C35_Name", "IM_Remarks1,Remarks,T,120,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C36_Name", "IM_CustRefNo,LotNo,F,70,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C37_Name", "IM_OtherRef,JobNo,F,77,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C38_Name", "IM_HasteId,HasteId,F,120,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C39_Name", "IM_SalesAccId,SalesAccId,F,60,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C40_Name", "IM_CustId,CustId,F,60,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C41_Name", "IM_CommId,AgentCommId,F,60,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C42_Name", "IM_Year,IM_Year,F,60,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C43_Name", "IM_PymtDays,PymtDays,T,64,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C44_Name", "DueDays,DueDays,T,60,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C45_Name", "Flag,Flag,F,60,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C46_Name", "IM_RMClear,RMClear,F,60,1,1");

                        }
                    }
                    // Reached both when the database code is outside the list and after the
                    // rewrite, so the patch is disabled and recorded in either case; disabling it
                    // also lets patch 112 run.
                    btn.Enabled = false;

                    Msg = "Success........" + Environment.NewLine;


                    // Save runs with the CurrentVerson and date values set at the top of this
                    // handler.
                    Save(Num, "PatchUser", Details, Remarks);
                    MessageBox.Show(Msg);
                }
                else
                {
                    // Nothing is changed and the button stays enabled, so the patch can be tried
                    // again once the previous one has run.
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }
            catch (Exception)
            {
                // A failure still disables the button. The patch is logged as applied unless the
                // database corrections did not finish, so those can run again.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                if (!dbFixPending)
                    Save(Num, "PatchUser", Details, Remarks);
                btn.Enabled = false;
            }

        }

        /// <summary>
        /// Patch 112 raises the DBJobworkGInvoiceList column count to 57 and adds the last column,
        /// C56_Name, in every company INI and the global company INI. Keys C00 to C55 are left as
        /// they already are in each file.
        /// </summary>
        private void btnPatch112_Click(object sender, EventArgs e)
        {
            int Num = 112;
            string Details = " INI Changes";
            CurrentVerson = "6.2.99.52" + Environment.NewLine;
            date = DateTime.ParseExact("19/09/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string Remarks = Details;
            Button btn = sender as Button;
            try
            {
                // Requires patch 111's button to be disabled. There is no Get_Id check; the writes
                // set fixed values, so repeating them leaves the files the same.
                if (btnPatch111.Enabled == false)
                {
                    int i;
                    // Same pass count as patch 111: every CmpINI row, then the global CompanyIni
                    // on the extra final pass.
                    for (i = 0; i < objCmp.dtCmpName.Rows.Count + 1; i++)
                    {
                        string filepath = "";
                        if ((i < (objCmp.dtCmpName.Rows.Count)))
                        {
                            filepath = objCmp.dtCmpName.Rows[i]["CmpINI"].ToString();
                        }
                        else
                        {
                            filepath = Program.oGlobal.CompanyIni;
                        }


                        // Keys are numbered from zero, so a count of 57 makes C56_Name the last
                        // column.
                        ClassLibrary1.INIAccess.INIWrite(filepath, "DBJobworkGInvoiceList", "NoOfCols", "57");
                        ClassLibrary1.INIAccess.INIWrite(filepath, "DBJobworkGInvoiceList", "C56_Name", "IM_GNetAmt,NetAmt,T,82,1,3");
                       
                    }
                    // Disabling this button is what lets patch 113 pass its precondition.
                    btn.Enabled = false;

                    Msg = "Success........" + Environment.NewLine;


                    Save(Num, "PatchUser", Details, Remarks);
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
                // Unlike patch 111, a caught failure here always records the patch, even when some
                // INI files were not written.
                Save(Num, "PatchUser", Details, Remarks);
                btn.Enabled = false;
            }

        }

        /// <summary>
        /// Patch 113 recomputes the GST totals for tax type 10 in the purchase and invoice tables.
        /// When the mnuInvoiceList menu row names one of two forms, it also copies IM_Date into
        /// IM_orderDate for all invoices and rewrites the DBSalesInvoiceList layout.
        /// </summary>
        private void btnPatch113_Click(object sender, EventArgs e)
        {
            int Num = 113;
            string Details = " INI Changes";
            CurrentVerson = "6.2.99.61" + Environment.NewLine;
            date = DateTime.ParseExact("23/09/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string Remarks = Details;
            Button btn = sender as Button;
            try
            {
                if (btnPatch112.Enabled == false)
                {

                    // ConnectForReader(0) supplies the connection used for the batch and the menu
                    // lookup. A null result makes the command execution throw, which ends in the
                    // catch block.
                    cn = objCmp.ConnectForReader(0);
                    string sSql = "";

                    // Each master row of tax type 10 gets IM_GST = cess + CGST + SGST + IGST; for
                    // example, 5 + 9 + 9 + 0 gives 23. The values come from the row itself, so
                    // running the statement again gives the same result.
                    sSql = sSql + " update  purchase_master set IM_GST = (IM_CessAmt+IM_GCGST+IM_GSGST+IM_GIGST)   where IM_TaxTypeId = 10 ;  " + Environment.NewLine;
                    // Transaction rows are matched to master rows of tax type 10 by IT_Id = IM_Id,
                    // and IT_TotalGST is recomputed from each row's own four amounts.
                    sSql = sSql + " update purchase_transaction set IT_TotalGST =  (IT_CessAmt+IT_CGSTAmt+IT_SGSTAmt+IT_IGSTAmt)   where IT_Id in (select IM_Id from purchase_master where IM_TaxTypeId = 10  ); " + Environment.NewLine;

                    // The same pair of updates, applied to the invoice tables.
                    sSql = sSql + " update  invoice_master set IM_GST = (IM_CessAmt+IM_GCGST+IM_GSGST+IM_GIGST)   where IM_TaxTypeId = 10 ;  " + Environment.NewLine;
                    sSql = sSql + " update invoice_transaction set IT_TotalGST =  (IT_CessAmt+IT_CGSTAmt+IT_SGSTAmt+IT_IGSTAmt)   where IT_Id in (select IM_Id from invoice_master where IM_TaxTypeId = 10  ); " + Environment.NewLine;
                    MySqlCommand cmd1 = new MySqlCommand(sSql, cn);
                    cmd1.ExecuteNonQuery();

                    // The while loop keeps the last M_Form returned. With no matching row, form
                    // stays empty, and both the date copy and the INI rewrite are skipped.
                    sSql = " select M_Form from m_menumaster where M_name = 'mnuInvoiceList';";
                    cmd1 = new MySqlCommand(sSql, cn);
                    MySqlDataReader oraReader6 = cmd1.ExecuteReader();
                    string form = "";
                    while (oraReader6.Read())
                    {
                        form = oraReader6["M_Form"].ToString();
                    }
                    if(form == "frmInvoiceGARRERELList" || form == "frmInvoiceDressList")
                    {
                        // The reader above is never closed, and MySql.Data does not run another
                        // command on a connection while one of its readers is open, so a
                        // connection is fetched again before the update.
                        cn = objCmp.ConnectForReader(0);
                        // There is no WHERE clause, so every invoice_master row gets IM_orderDate
                        // set to its own IM_Date.
                        sSql = " update  invoice_master set IM_orderDate = IM_Date;  " + Environment.NewLine;
                        cmd1 = new MySqlCommand(sSql, cn);
                        cmd1.ExecuteNonQuery();

                        int i;
                        for (i = 0; i < objCmp.dtCmpName.Rows.Count + 1; i++)
                        {
                            string filepath = "";
                            if ((i < (objCmp.dtCmpName.Rows.Count)))
                            {
                                filepath = objCmp.dtCmpName.Rows[i]["CmpINI"].ToString();
                            }
                            else
                            {
                                filepath = Program.oGlobal.CompanyIni;
                            }
                            // Same 47-column DBSalesInvoiceList layout as in patch 111, with
                            // identical key values, written to every CmpINI file and then the
                            // global CompanyIni.
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "NoOfCols", "47");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C00_Name", "chk,chk,T,20,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C01_Name", "No.,No.,F,20,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C02_Name", "IM_Id,Invoice Id,F,40,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C03_Name", "IM_InvoiceNo,Inv.No,T,49,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C04_Name", "IM_Date,Inv.Date,T,67,1,2");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C05_Name", "IM_LrNo,LrNo,T,90,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C06_Name", "IM_LrDate,Lrdate,T,67,1,2");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C07_Name", "CustName,Customer Name,T,188,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C08_Name", "City, City,T,79,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C09_Name", "IM_OrderNo,OrderNo,T,67,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C10_Name", "IM_OrderDate,Orderdate,T,67,1,2");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C11_Name", "AgentName,Agent Name,T,100,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C12_Name", "IM_AgentCommPer,AgentC.Per,T,51,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C13_Name", "HasteName,HasteName,T,100,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C14_Name", "IM_ChallanNo,Challan.No,T,70,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C15_Name", "IM_ChallanDate,Chn.Date,T,67,1,2");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C16_Name", "IM_Transport,Transport,T,100,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C17_Name", "IM_BillAmt,Amount,T,85,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C18_Name", "IM_Chrg1Amt,BankCashAmt,T,82,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C19_Name", "IM_Chrg2Amt,GRAmt,T,77,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C20_Name", "IM_Chrg3Amt,RDAmt,T,74,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C21_Name", "IM_Chrg4Amt,DiscAmt,T,75,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C22_Name", "IM_NetAmt,RcvdAmt,T,82,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C23_Name", "IM_GrAmt,SRAmt,T,60,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C24_Name", "PendingAmt,Pen.Amt,T,75,1,3");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C25_Name", "IM_RcvdDate,Rcvd.Date,T,71,1,2");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C26_Name", "IM_VchNo,VchNo,T,69,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C27_Name", "IM_GrNo,SrNo,T,69,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C28_Name", "IM_GrDate,SRDate,T,70,1,2");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C29_Name", "IM_BaleNo,BaleNo,T,57,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C30_Name", "IM_NoofBale,NoOfBales,T,72,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C31_Name", "IM_DeliveryAt,Deliveryat,T,100,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C32_Name", "IM_CashCredit,Cash/Bank,T,74,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C33_Name", "SalesAcc,SalesAcc,T,66,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C34_Name", "IM_RcvdChallan,RcvdChallan,T,82,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C35_Name", "IM_Remarks1,Remarks,T,120,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C36_Name", "IM_CustRefNo,LotNo,F,70,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C37_Name", "IM_OtherRef,JobNo,F,77,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C38_Name", "IM_HasteId,HasteId,F,120,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C39_Name", "IM_SalesAccId,SalesAccId,F,60,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C40_Name", "IM_CustId,CustId,F,60,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C41_Name", "IM_CommId,AgentCommId,F,60,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C42_Name", "IM_Year,IM_Year,F,60,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C43_Name", "IM_PymtDays,PymtDays,T,64,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C44_Name", "DueDays,DueDays,T,60,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C45_Name", "Flag,Flag,F,60,1,1");
                            ClassLibrary1.INIAccess.INIWrite(filepath, "DBSalesInvoiceList", "C46_Name", "IM_RMClear,RMClear,F,60,1,1");
                        }
                    }
                    // Reached whether or not the menu form matched, so the patch is disabled and
                    // recorded in both cases.
                    btn.Enabled = false;

                    Msg = "Success........" + Environment.NewLine;


                    Save(Num, "PatchUser", Details, Remarks);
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
                // A caught failure records the patch even if, for example, the GST updates ran and
                // the date copy did not.
                Save(Num, "PatchUser", Details, Remarks);
                btn.Enabled = false;
            }

        }

        /// <summary>
        /// Patch 114 inserts one m_menumaster row, M_Id 203023 named mnuGProcessList in group
        /// 203020, into the database from ConnectForReader(0). When RunAllCompanyPatch is "T", it
        /// also inserts the row into each company database.
        /// </summary>
        private void btnPatch114_Click(object sender, EventArgs e)
        {
            int Num = 114;
            string Details = " INI Changes";
            CurrentVerson = "6.2.99.35" + Environment.NewLine;
            date = DateTime.ParseExact("26/09/2017", "dd/MM/yyyy", CultureInfo.InvariantCulture);
            string Remarks = Details;
            Button btn = sender as Button;
            try
            {
                if (btnPatch113.Enabled == false)
                {
                    // The insert runs only when Get_Id returns zero for 114; otherwise the handler
                    // goes straight to disabling the button and saving.
                    if (Get_Id(Num) == 0)
                    {
                        string sSql = "";
                        // This single statement text is reused unchanged for every company
                        // database.
                        sSql = " INSERT INTO `m_menumaster` (`M_Id`, `M_Name`, `M_Visible`, `M_MainForm`, `M_FormType`, `M_Form`, `M_Remarks`, `M_GrpNO`) VALUES ('203023', 'mnuGProcessList', 'F', ' ', 'Process List', 'frmPurchaseListLumpProcess', ' ', '203020'); " + Environment.NewLine;
                       
                        cn = objCmp.ConnectForReader(0);
                        // The first database's name is kept so that the company loop can recognise
                        // that database and skip it.
                        string firstDb = cn.Database;
                        MySqlCommand cmd1 = new MySqlCommand(sSql, cn);
                        cmd1.ExecuteNonQuery();

                        // Any value other than the exact string "T" limits the insert to the first
                        // database.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            // This loop has no extra pass for the global INI; it visits company
                            // rows only, connecting by their DBName column.
                            for (int i = 0; i < objCmp.dtCmpName.Rows.Count; i++)
                            {
                                string dbName = objCmp.dtCmpName.Rows[i]["DBName"].ToString();

                                 // A null connection skips that company without raising an error.
                                 cn = objCmp.ConnectForNewConnection(dbName);
                                if (cn != null)
                                {
                                    // A company database that is the same one already updated above
                                    // is skipped, so its M_Id is not inserted twice.
                                    cmd1 = new MySqlCommand(sSql, cn);
                                    if (!string.Equals(cn.Database, firstDb, StringComparison.OrdinalIgnoreCase))
                                        cmd1.ExecuteNonQuery();
                                }
                            }
                        }
                      
                      
                    }
                    btn.Enabled = false;

                    Msg = "Success........" + Environment.NewLine;


                    Save(Num, "PatchUser", Details, Remarks);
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
                // An exception from any insert ends the loop, so later company databases get no
                // row, yet the patch is still recorded and its button disabled.
                Save(Num, "PatchUser", Details, Remarks);
                btn.Enabled = false;
              
            }

        }

        #endregion
    }
}
