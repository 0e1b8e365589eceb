/*
 * Applies patch 96 from a button on the patch-history form. It first checks that the previous
 * patch button is already disabled. It then runs a one-row menu UPDATE against the current company
 * database and, when the global RunAllCompanyPatch flag is "T", against every company database
 * listed in objCmp.dtCmpName. After that it overwrites a fixed set of INI keys in each company's
 * INI file and in the global company INI. The database step runs only when Get_Id returns 0 for
 * the patch number, but the INI step runs on every accepted click, and once past the
 * previous-patch check both the success and failure paths call Save and disable the clicked
 * button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using MySql.Data.MySqlClient;

using LorraTor;
using ABM6_Reference;
using ClassLibrary1;

namespace ABM_6.MDI {
    public partial class frmPatchHistory1617 : Form {
        #region Patch96
        /// <summary>
        /// Click handler for the patch 96 button. The work happens in a fixed order: the database
        /// update, then the INI rewrite, then recording the patch. A throw at any point skips the
        /// remaining steps and drops into the catch block, which reports failure but still records
        /// the patch.
        /// </summary>
        private void btnPatch96_Click(object sender, EventArgs e) {
            // The patch number is used twice: Get_Id uses it to decide whether the SQL step runs,
            // and Save uses it to record the patch in either outcome.
            int PatchNo = 96;
            // The leading space in the module text is kept as is; the same string is also passed
            // to Save as the remarks.
            string Module = " INI Changes";
            string Remarks = Module;
            // Both the success and failure paths disable whichever button raised the event, rather
            // than a fixed control.
            Button objBtn = sender as Button;
            try {
                // Patches must be run in sequence: this one proceeds only when the patch 95 button
                // has already been disabled, which that patch's own handler does after it runs.
                // Otherwise the user is told to run the previous patch and nothing is changed or
                // saved.
                if (btnPatch95.Enabled == false) {
                    // The SQL step is guarded by Get_Id returning 0 for this patch number. Any
                    // other value skips the database work, but execution still falls through to
                    // the INI loop below.
                    if (Get_Id(PatchNo) == 0) {
                        string query = "";
                        query = "";
                        // The statement sets a fixed value on a single menu row, so running it
                        // again on an already patched database leaves the row unchanged.
                        query += "  UPDATE  `m_menumaster` SET `M_Visible`='T' WHERE `M_Id`='203040'; ";
                        // cn is a form-level connection field that this handler reuses for every
                        // database it touches. The first command runs on the connection returned
                        // for index 0.
                        cn = objCmp.ConnectForReader(0);
                        MySqlCommand cmd = new MySqlCommand(query, cn);
                        cmd.ExecuteNonQuery();
                        // The comparison is exact and case-sensitive, so only the string "T" fans
                        // the update out to the other company databases. Any other value limits
                        // the SQL step to the first connection.
                        if (Program.oGlobal.RunAllCompanyPatch == "T") {
                            int rCom = 0;
                            // Each row of dtCmpName describes one company. Its DBName column names
                            // the database that receives the same UPDATE text.
                            for (rCom = 0; rCom < objCmp.dtCmpName.Rows.Count; rCom++) {
                                string DBName = objCmp.dtCmpName.Rows[rCom]["DBName"].ToString();
                                // cn is overwritten on each pass, so after the loop it holds the
                                // last company connection that was opened, or null if the last
                                // attempt failed.
                                cn = objCmp.ConnectForNewConnection(DBName);
                                // A company whose connection comes back null is skipped silently,
                                // and the loop moves on to the next row instead of failing the
                                // patch.
                                if (cn != null) {
                                    cmd = new MySqlCommand(query, cn);
                                    cmd.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                    // The loop runs once more than there are company rows. For example, with 3
                    // rows r takes 0, 1 and 2 for the company INI files, and r = 3 selects the
                    // global CompanyIni. With an empty table, only the global INI is written.
                    int r = 0;
                    for (r = 0; r < objCmp.dtCmpName.Rows.Count + 1; r++) {
                        string CurrentINI = "";
                        // Only the extra final pass reaches this branch, so the global company INI
                        // is always written last.
                        if (r == objCmp.dtCmpName.Rows.Count) {
                            CurrentINI = Program.oGlobal.CompanyIni;
                        } else {
                            // The CmpINI column gives each company's INI path. That path is passed
                            // to every INIWrite call below without further checks.
                            CurrentINI = objCmp.dtCmpName.Rows[r]["CmpINI"].ToString();
                        }
                        #region INI
                        // These four Global keys get fixed string values written verbatim. Every
                        // write overwrites any existing value, so rerunning the patch resets local
                        // edits to these keys.
                        INIAccess.INIWrite(CurrentINI, "Global", "GSTSalesRetrunAcc" , "29900012");
                        INIAccess.INIWrite(CurrentINI, "Global", "GSTPurchaseReturnAcc", "29900013");
                        INIAccess.INIWrite(CurrentINI, "Global", "GSTPurchaseAcc", "29900001");
                        INIAccess.INIWrite(CurrentINI, "Global", "GSTJobPurchaseAcc", "29900002");
                        #region DBGInvoiceList
                        // NoOfCols has to agree with the column keys written below. Here 56
                        // matches the entries C00_Name through C55_Name.
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "NoOfCols", "56");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "GridWidth", "990");
                        // Each column value holds six comma-separated fields, in the order
                        // described by the C00_Desc key written further down. The fields are the
                        // data field, the header text, visibility T or F, the width, the header
                        // alignment and the cell alignment.
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C00_Name", "chk,chk,T,20,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C01_Name", "No.,No.,F,20,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C02_Name", "IM_Id,Invoice Id,F,40,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C03_Name", "IM_InvoiceNo,PurNo,T,50,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C04_Name", "IM_Date,P.Date,T,70,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C05_Name", "IM_CustRefNo,InvNo,T,50,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C06_Name", "IM_CustId,Supplier Id,F,80,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C07_Name", "CustName,Worker Name,T,150,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C08_Name", "City,City,T,78,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C09_Name", "IM_OrderId,OrderId,F,80,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C10_Name", "TDSAcc,TDS A/C,T,100,2,1");
                        // From here on the amount columns use cell alignment 3, which is
                        // right-aligned according to the C00_Desc legend. For example,
                        // IM_GTotalAmt01 is visible with header TotalAmt, width 82, a left-aligned
                        // header and right-aligned cells.
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C11_Name", "IM_GTotalAmt01,TotalAmt,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C12_Name", "IM_GDiscAmt,DiscAmt,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C13_Name", "IM_GTaxable,Taxable,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C14_Name", "IM_Charges05Amt,TDS,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C15_Name", "IM_GCGST,CGST,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C16_Name", "IM_GSGST,SGST,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C17_Name", "IM_GIGST,IGST,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C18_Name", "IM_GST,GST,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C19_Name", "IM_BillAmt,Amount,T,80,2,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C20_Name", "RcvdAmount,PymtAmt,T,70,2,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C21_Name", "PrAmt,PRAmt,F,60,2,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C22_Name", "PendingAmt,Pen.Amt,T,80,2,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C23_Name", "Mtrs,Mtrs,F,60,2,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C24_Name", "IM_AgentCommPer,Comm,F,50,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C25_Name", "RcvdMtrs,R.Mtrs,F,60,2,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C26_Name", "AgentName,SuppAgent,F,130,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C27_Name", "IM_LRNo,L.R.No,T,60,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C28_Name", "IM_LRDate,L.R.Date,T,70,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C29_Name", "IM_Transport,Transport,T,80,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C30_Name", "IM_BaleNo,Bale.No,T,80,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C31_Name", "IM_NoOfBale,No.Of.Bale,T,80,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C32_Name", "Haste,Haste,F,100,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C33_Name", "IM_ChallanNo,Challan.No,T,80,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C34_Name", "IM_ChallanDate,Chn.Date,T,70,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C35_Name", "IM_CashCredit,Cash/Bank,T,100,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C36_Name", "IM_Chrg1Amt,B.Amt,T,60,2,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C37_Name", "IM_Chrg2Amt,G.R.,T,60,2,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C38_Name", "IM_Chrg3Amt,R.D.,T,60,2,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C39_Name", "IM_Chrg4Amt,Disc.Amt,T,60,2,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C40_Name", "IM_CommAmt,ComAmt,F,60,2,3");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C41_Name", "IM_GrAmt,PRAmt,F,60,2,3");
                        // This column and the amount columns around it use the same six-field
                        // layout as the rest of the section.
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C42_Name", "VchNo,VchNo,T,150,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C43_Name", "RcvdDate,Date,T,70,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C44_Name", "PrNo,PRNo,T,60,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C45_Name", "PrDate,Date,T,70,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C46_Name", "IM_DeliveryAt,Deliveryat,T,80,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C47_Name", "IM_Remarks1,Tran.Remarks,T,100,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C48_Name", "IM_Remarks2,Remarks,F,100,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C49_Name", "IM_RcvdChallan,Challan,F,80,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C50_Name", "IM_PymtDays,PymtDays,T,70,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C51_Name", "DueDays,DueDays,T,70,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C52_Name", "IM_OrderNo,OrderNo,F,60,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C53_Name", "IT_RefId,IT_RefId,F,60,2,1");
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C54_Name", "Im_Year,Year,F,60,2,1");
                        // C55 is the last column key for this section, which keeps it in step with
                        // NoOfCols set to 56.
                        INIAccess.INIWrite(CurrentINI, "DBJobworkGInvoiceList", "C55_Name", "IM_TaxTypeId,TypeId,F,60,1,1");
                        #endregion
                        #region DBSalesRGInvoiceList
                        // The sales return grid section is rebuilt from scratch with print
                        // options, a period setting, and its own column list and count.
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "MaxCounter1", "20");
                        // Each invoice type entry has three comma-separated parts: a label, a
                        // report name, and a T or F flag. In this set only the first entry is
                        // flagged T.
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "InvoiceTypeNew0", "Original,rptGRInvoiceDReport,T");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "InvoiceTypeNew1", "Duplicate,rptGRInvoiceDReport,F");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "InvoiceTypeNew2", "Transport,rptGRInvoiceDReport,F");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "InvoiceTypeNew3", "Agent Copy,rptGRInvoiceDReport,F");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "InvoiceTypeNew4", "Triplicate,rptGRInvoiceDReport,F");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "GridWidth", "993");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "WithAddress", "T");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "PrintPreview", "T");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "InvTypeOption", "T");
                        // InvoiceTypeCount is 5, which matches the entries InvoiceTypeNew0 through
                        // InvoiceTypeNew4 written above.
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "InvoiceTypeCount", "5");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "Period", "D");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "PeriodDays", "6");
                        // 58 matches the column keys C00_Name through C57_Name written below.
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "NoOfCols", "58");
                        // C00_Desc is a separate legend key, not a column. It spells out the six
                        // fields of a column value, including the alignment codes 1 for left, 2
                        // for center, 3 for right and 0 for general.
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C00_Desc", "Column_Id,Column_Name,Visibile,Col_Width,ColHeader_Alignment,Col_Alignment 1-Left, 2-Center, 3-Right, 0-General");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C00_Name", "chk,chk,T,20,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C01_Name", "No.,No.,F,20,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C02_Name", "IM_Id,Invoice Id,F,40,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C03_Name", "IM_InvoiceNo,Inv.No,T,49,1,1");
                        // Alignment code 2 centers the date cells. For example, IM_Date is visible
                        // with header Inv.Date, width 67, a left-aligned header and centered
                        // cells.
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C04_Name", "IM_Date,Inv.Date,T,67,1,2");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C05_Name", "IM_BaleNo,BaleNo,F,64,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C06_Name", "IM_ChallanNo,ChallanNo,F,90,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C07_Name", "IM_ChallanDate,Date,F,67,1,2");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C08_Name", "IM_OrderNo,OrderNo,F,90,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C09_Name", "IM_OrderDate,Date,F,67,1,2");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C10_Name", "IM_LrNo,LrNo,T,90,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C11_Name", "IM_LrDate,Lrdate,T,67,1,2");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C12_Name", "CustName,Customer Name,T,188,1,1");
                        // The value is written exactly as given, including the space after the
                        // first comma.
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C13_Name", "City, City,T,79,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C14_Name", "AgentName,Agent Name,T,100,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C15_Name", "IM_AgentCommPer,AgentC.Per,F,51,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C16_Name", "IM_GTotalAmt01,TotalAmt,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C17_Name", "IM_GDiscAmt,DiscAmt,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C18_Name", "IM_GTaxable,Taxable,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C19_Name", "IM_GCGST,CGST,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C20_Name", "IM_GSGST,SGST,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C21_Name", "IM_GIGST,IGST,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C22_Name", "IM_GST,GST,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C23_Name", "IM_BillAmt,Amount,T,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C24_Name", "BankCashAmt,BankCashAmt,F,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C25_Name", "GRAmt,GRAmt,F,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C26_Name", "RDAmt,RDAmt,F,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C27_Name", "DiscAmt,DiscAmt,F,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C28_Name", "RcvdAmount,Rcvd.Amt,F,82,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C29_Name", "SRAmt,SRAmt,F,60,1,3");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C30_Name", "PendingAmt,Pen.Amt,F,82,1,3");
                        // Column values can differ between the two grid sections. Here the
                        // visibility flag F hides a column while the data field name stays in the
                        // list.
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C31_Name", "R_Date,Rcvd.Date,F,76,1,2");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C32_Name", "IM_ChallanNo,Challan.No,T,70,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C33_Name", "IM_ChallanDate,Chn.Date,T,67,1,2");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C34_Name", "HasteName,HasteName,T,100,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C35_Name", "IM_Transport,Transport,T,100,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C36_Name", "IM_DeliveryAt,Deliveryat,T,100,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C37_Name", "IM_CashCredit,Cash/Bank,F,100,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C38_Name", "IM_NoofBale,NoOfBales,T,76,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C39_Name", "IM_OrderNo,OrderNo,F,67,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C40_Name", "IM_OrderDate,Orderdate,F,67,1,2");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C41_Name", "SalesAcc,SalesAcc,F,66,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C42_Name", "IM_RcvdChallan,RcvdChallan,F,82,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C43_Name", "IM_Remarks1,Remarks,T,100,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C44_Name", "IM_CustRefNo,LotNo,F,70,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C45_Name", "IM_OtherRef,JobNo,F,77,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C46_Name", "IM_HasteId,HasteId,F,120,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C47_Name", "VchNo,VchNo,F,69,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C48_Name", "IM_SalesAccId,SalesAccId,F,60,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C49_Name", "IM_CustId,CustIs,F,60,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C50_Name", "Flag,Flag,F,60,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C51_Name", "AgentCommId,AgentCommId,F,60,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C52_Name", "IM_Year,IM_Year,F,60,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C53_Name", "IM_PymtDays,PymtDays,F,60,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C54_Name", "DueDays,DueDays,F,60,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C55_Name", "IM_RClear,Clear,F,60,1,1");
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C56_Name", "IM_RMClear,MClear,F,60,1,1");
                        // C57 is the last column key for this section, which keeps it in step with
                        // NoOfCols set to 58.
                        INIAccess.INIWrite(CurrentINI, "DBSalesRGInvoiceList", "C57_Name", "IM_CommId,AgentCommId,F,60,1,1");
                        #endregion
                        #endregion
                    }
                    // CurrentVerson and date are form fields assigned only on this success path.
                    // The catch block leaves them with whatever values they already held.
                    CurrentVerson = "6.2.99.6" + System.Environment.NewLine;
                    // ParseExact with the invariant culture reads the fixed string with the same
                    // day-month-year layout whatever the machine's regional settings are.
                    date = DateTime.ParseExact("26/08/2017", "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // Disabling the button here also satisfies the Enabled check in the next
                    // patch's handler, which depends on this one having run.
                    objBtn.Enabled = false;
                    Msg = "Success........" + System.Environment.NewLine;
                    // The patch is recorded only after the SQL and INI steps finish without
                    // throwing. The message box follows, so the user sees Success only once the
                    // record has been saved.
                    Save(PatchNo, "Brasadex", Module, Remarks);
                    MessageBox.Show(Msg);
                } else {
                    // This path changes nothing and does not call Save, so the patch can be
                    // retried once patch 95 has run.
                    MessageBox.Show("Please Run Previous Patch ");
                }
            } catch (Exception) {
                // Any exception from the connection, SQL, or INI steps ends up here, possibly
                // after some databases or INI files have already been changed. The failure is
                // still recorded through Save, and the button is disabled, exactly as on success.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                Save(PatchNo, "Brasadex", Module, Remarks);
                objBtn.Enabled = false;
            }
        }
        #endregion
    }
}
