/*
 * Prints invoices, GST summaries, packing slips and challans for the rows ticked in the first
 * column of dataGridView1, and opens a transaction dialog for a double-clicked invoice. Each print
 * routine follows the same path: it walks the grid and collects IM_Id values from checked rows,
 * stops with a warning if none are checked, and turns ChkWithAddress into a "Y"/"N" HeaderVisible
 * flag. It then fills a parameter list and hands it to one or two rptViewer instances, which print
 * directly when chkPrintPreview is unchecked. btnPrintNew_Click picks the routine from the exact
 * text of cmbPrintList. The remaining handlers refill the grid through Fill_InviceGridView, set up
 * the alstagent list's position and size, or reset shared selection state held on Program.oGlobal
 * when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Odbc;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRetailList1 : Form
    {
        /// <summary>
        /// Any change to the reference checkbox rebuilds the whole grid, so the grid's contents
        /// depend on this checkbox's state at refill time.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception De)
            {
                // The message combines the form name, the running method's name, and the
                // exception's message and source. It is shown to the user first and then written
                // to the exception log, so the log entry is only written after the user dismisses
                // the box.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + De.Message + " Source : " + De.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the transaction dialog for the invoice in the current row, passing its id, number,
        /// date, customer name and bill amount read from named grid columns.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction frmTrans = new Invoice.frmTranaction();

                DataGridViewRow dr = new DataGridViewRow();
                // The new DataGridViewRow above is replaced at once by CurrentRow. If no row is
                // current, reading Index throws, and the catch block reports the error.
                dr = dataGridView1.CurrentRow;

                int intIndex = dr.Index;

                // A double-click on the final grid row does nothing, matching the print loops,
                // which also never read that row.
                if ((dataGridView1.Rows.Count - 1) == intIndex)
                {
                    return;
                }
                // Every cell is turned into a string before conversion, so an empty IM_Id or
                // IM_Date cell makes Convert throw and lands in the catch block.
                Int64 id1 = Convert.ToInt64(dataGridView1["IM_Id", intIndex].Value.ToString());
                frmTrans.Id = id1;
                frmTrans.InvoiceNum = dataGridView1["IM_StrInvNo", intIndex].Value.ToString();
                frmTrans.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", intIndex].Value.ToString());
                frmTrans.AccName = dataGridView1["CustName", intIndex].Value.ToString();
                frmTrans.Amt = dataGridView1["IM_BillAmt", intIndex].Value.ToString();
                // The dialog is told which table to use by this fixed name. ShowDialog is modal,
                // so this handler waits until the transaction form closes.
                frmTrans.TableName = "invoice_transaction";
                frmTrans.StartPosition = FormStartPosition.CenterParent;
                frmTrans.ShowDialog();
            }
            catch (Exception De)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + De.Message + " Source : " + De.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Called when the alstagent selection changes; it refills the grid so the list reflects
        /// the newly chosen entry.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception De)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + De.Message + " Source : " + De.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstagent_ShowList()
        {
            try
            {
                // Places the list 430 pixels right of and 96 pixels below gbWork's top-left
                // corner, in the form's coordinates. Moving gbWork moves the list with it.
                alstagent.X_Axis = this.gbWork.Location.X + 430; alstagent.Y_Axis = this.gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420; alstagent.H_Height = 350;
                // The section name and the group number from the global agent group decide which
                // entries the list is set up for.
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception De)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + De.Message + " Source : " + De.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked invoices through the multi-type dialog, passing ids as arrays instead
        /// of as a comma list. Count is one less than the row count, so the final grid row is
        /// skipped. CheckedID is sized for every scanned row, but only its first intCnt slots are
        /// filled; the rest stay 0 and are still handed to the viewer.
        /// </summary>
        public void Print_Invoice()
        {
            int Count = dataGridView1.Rows.Count - 1;
            int intCnt = 0;
            long[] CheckedID = new long[Count];
            List<Int64> listIds = new List<long>();
            for (int I = 0; I < Count; I++)
            {
                Int64 OId = 0;
                // A cell whose value Convert.ToBoolean cannot read throws here, and this method
                // has no catch of its own.
                if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                {
                    OId = Int64.Parse(dataGridView1["IM_Id", I].Value.ToString());
                    CheckedID[intCnt] = OId;
                    intCnt += 1;
                }
            }
            if (intCnt == 0)
            { MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            string incompany = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
                                                                  "InvTypeOption", "");

            // The dialog is modal; its item, itemid and ReportNameInvoice results are read only
            // after the user closes it.
            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmMultiType = new Forms.Invoice.frmInvoiceMultiTypeNew();
            frmMultiType.ShowDialog();

            itemType = frmMultiType.item;
            ReportNameInvoice = frmMultiType.ReportNameInvoice;

            // An empty item list means nothing was chosen in the dialog, so nothing is printed.
            // itemType and ReportNameInvoice are form fields, so they keep the values from this
            // call afterward.
            if (itemType.Length == 0)
            {
                return;
            }
            int invCount = itemType.Length;
            Int64[] rptids = new Int64[invCount];
            // rptids is replaced by the dialog's own itemid array, so its length follows that
            // array, not invCount.
            rptids = frmMultiType.itemid;

            string headf = "N";
            if (ChkWithAddress.Checked == true)
            {
                headf = "Y";
            }
            else
            {
                headf = "N";
            }

            ABM_6.Reports.Master.rptViewer RV = new ABM_6.Reports.Master.rptViewer();

            // The first report name always drives the first viewer. The second name, when one
            // exists, decides whether a second viewer is needed.
            RV.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            string rptName = "";
            // With only one name, rptName equals the first, so the single-viewer branch runs. With
            // two equal names the same happens. Names past the second are never used.
            if (ReportNameInvoice.Length > 1)
            {
                rptName = ReportNameInvoice[1].ToString() + ".rpt";
            }
            else
            {
                rptName = ReportNameInvoice[0].ToString() + ".rpt";
            }
            // One report covers every chosen type, so all of rptids goes to a single viewer.
            if (rptName == RV.ReportName)
            {
                RV.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    RV.DirectPrint = "T";
                }

                // Rows per page come from the MaxCounter1 key of the DBSalesGInvoiceList section,
                // with a default of "20" when the key is missing.
                string strMaxRows = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
                                                                    "MaxCounter1", "20");

                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, headf));
                ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxRows));
                ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));

                RV.ParameterList = ParameterList;
                RV.intid = CheckedID;
                RV.Rptid = rptids;
                RV.Show();
            }
            else
            {
                // Two different reports: the first viewer prints only the first chosen type, and a
                // second viewer prints the rest.
                RV.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    RV.DirectPrint = "T";
                }

                string strMaxRows = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
                                                                    "MaxCounter1", "20");

                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, headf));
                ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxRows));
                ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));

                RV.ParameterList = ParameterList;
                RV.intid = CheckedID;
                // Example: with invCount 3 and rptids {a, b, c}, this viewer gets {a} and the next
                // one gets {b, c}.
                long[] id = new long[1];
                id[0] = rptids[0];
                RV.Rptid = id;
                RV.Show();

                // A fresh viewer is built instead of reusing the first, so the first can stay open
                // or keep printing while this one is set up.
                RV = new ABM_6.Reports.Master.rptViewer();
                RV.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                RV.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    RV.DirectPrint = "T";
                }

                strMaxRows = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
                                                                    "MaxCounter1", "20");

                ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, headf));
                ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxRows));
                ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));

                RV.ParameterList = ParameterList;
                RV.intid = CheckedID;
                // Sized invCount - 1 and filled from index 1 on. It assumes rptids holds at least
                // invCount entries, or the copy throws.
                id = new long[invCount - 1];

                for (int j = 0; j < invCount - 1; j++)
                {
                    id[j] = rptids[j + 1];
                }
                RV.Rptid = id;
                RV.Show();
            }
        }
        /// <summary>
        /// Prints the checked invoices by passing their ids as a comma-separated string (strIds1)
        /// along with the type ids returned by the dialog (strIds2). No id arrays are set on the
        /// viewer in this version. As in Print_Invoice, the final grid row is never scanned.
        /// </summary>
        public void Print_Invoice1()
        {
            int Count = dataGridView1.Rows.Count - 1;
            int intCnt = 0;

            string strId1 = "";
            string strId2 = "";
            for (int I = 0; I < Count; I++)
            {
                Int64 OId = 0;
                if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                {
                    OId = Int64.Parse(dataGridView1["IM_Id", I].Value.ToString());
                    // Builds a list such as "12,15," and the else branch below trims the trailing
                    // comma to give "12,15". The trim happens only when at least one row was
                    // checked, so Substring never sees an empty string.
                    strId1 += OId + ",";
                    intCnt += 1;
                }
            }
            if (intCnt == 0)
            { MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }
            else
            { strId1 = strId1.Substring(0, strId1.Length - 1); }

            string incompany = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
                                                                  "InvTypeOption", "");

            ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmMultiType = new Forms.Invoice.frmInvoiceMultiTypeNew();
            frmMultiType.SectionName = "DBSalesGInvoiceList";
            string SettStatus = cmbPrintList.Text.ToString();
            // The literal "Invoice" maps to flag "0". Any other text supplies its last character,
            // so "Invoice1" gives "1". Empty combo text would make Substring throw.
            if (SettStatus == "Invoice")
                frmMultiType.InvoiceFlag = "0";
            else
                frmMultiType.InvoiceFlag = SettStatus.Substring(SettStatus.Length - 1);
            frmMultiType.ShowDialog();

            itemType = frmMultiType.item;
            // Ids is read after ShowDialog returns, so the dialog must set it before closing.
            strId2 = frmMultiType.Ids;
            ReportNameInvoice = frmMultiType.ReportNameInvoice;

            if (itemType.Length == 0)
            {
                return;
            }
            int invCount = itemType.Length;

            string headf = "N";
            if (ChkWithAddress.Checked == true)
            {
                headf = "Y";
            }
            else
            {
                headf = "N";
            }

            ABM_6.Reports.Master.rptViewer RV = new ABM_6.Reports.Master.rptViewer();

            RV.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

            string rptName = "";
            if (ReportNameInvoice.Length > 1)
            {
                rptName = ReportNameInvoice[1].ToString() + ".rpt";
            }
            else
            {
                rptName = ReportNameInvoice[0].ToString() + ".rpt";
            }
            // Same choice of one or two viewers as in Print_Invoice: one viewer when both names
            // match or only one exists, otherwise a second viewer for ReportNameInvoice[1].
            if (rptName == RV.ReportName)
            {
                RV.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    RV.DirectPrint = "T";
                }

                string strMaxRows = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
                                                                    "MaxCounter1", "20");

                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();

                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, headf));
                ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strId1));
                ParameterList.Add(new Weldano.AmisysItem("strIds2", 0, strId2));
                ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxRows));
                ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
                // The GST number and charges group come from global settings. The state name and
                // state code are fixed values passed to every invoice printed here.
                ParameterList.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo));
                ParameterList.Add(new Weldano.AmisysItem("State", 0, "Gujarat"));
                ParameterList.Add(new Weldano.AmisysItem("StateCode", 0, "24"));
                ParameterList.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));

                RV.ParameterList = ParameterList;
                RV.Show();
            }
            else
            {
                RV.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    RV.DirectPrint = "T";
                }

                string strMaxRows = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
                                                                    "MaxCounter1", "20");

                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();

                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, headf));
                ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strId1));
                ParameterList.Add(new Weldano.AmisysItem("strIds2", 0, strId2));
                ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxRows));
                ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
                ParameterList.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo));
                ParameterList.Add(new Weldano.AmisysItem("State", 0, "Gujarat"));
                ParameterList.Add(new Weldano.AmisysItem("StateCode", 0, "24"));
                ParameterList.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));

                RV.ParameterList = ParameterList;
                RV.Show();

                // The second viewer gets the same parameters as the first, including the full
                // strIds2. Only the report name differs, so each report must select its own types
                // from those ids.
                RV = new ABM_6.Reports.Master.rptViewer();
                RV.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                RV.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    RV.DirectPrint = "T";
                }

                strMaxRows = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList",
                                                                    "MaxCounter1", "20");

                ParameterList = new List<Weldano.AmisysItem>();

                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, headf));
                ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strId1));
                ParameterList.Add(new Weldano.AmisysItem("strIds2", 0, strId2));
                ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxRows));
                ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
                ParameterList.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo));
                ParameterList.Add(new Weldano.AmisysItem("State", 0, "Gujarat"));
                ParameterList.Add(new Weldano.AmisysItem("StateCode", 0, "24"));
                ParameterList.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString()));

                RV.ParameterList = ParameterList;

                RV.Show();
            }
        }
        /// <summary>
        /// Prints a packing slip for the checked, visible rows. Column 5 must hold a value other
        /// than "reference", and one such row stops the whole print. The final grid row is not
        /// scanned.
        /// </summary>
        public void Print_DelivaryChallan()
        {
            int Count = dataGridView1.Rows.Count - 1;
            int intCnt = 0;
            List<Int64> listIds = new List<long>();
            string strID = "";

            for (int I = 0; I < Count; I++)
            {
                Int64 OId = 0;
                if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                {
                    // Rows hidden by filtering are ignored even when checked, so only what the
                    // user can see is printed.
                    if (dataGridView1.Rows[I].Visible == true)
                    {
                        // A null or "reference" cell in column 5 aborts at once with a warning.
                        // Ids collected from earlier rows are dropped, so nothing prints.
                        if (dataGridView1[5, I].Value != null && dataGridView1[5, I].Value.ToString() != "reference")
                        {
                            OId = Int64.Parse(dataGridView1["IM_Id", I].Value.ToString());
                            strID += OId.ToString() + ",";
                            intCnt += 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intCnt == 0)
            { MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            // Reached only when intCnt is above 0, so strID ends with a comma and this removes it.
            strID = strID.Substring(0, strID.Length - 1);

            string headf = "N";
            if (ChkWithAddress.Checked == true)
            {
                headf = "Y";
            }
            else
            {
                headf = "N";
            }
            string Header = "P A C K I N G   S L I P";
            ABM_6.Reports.Master.rptViewer RV = new ABM_6.Reports.Master.rptViewer();

            // Only the exact text "Packing Slip-Double" picks the double layout; every other
            // selection uses the single packing-slip report.
            if (cmbPrintList.Text == "Packing Slip-Double")
            {
                RV.ReportName = "rptPackingSlipDouble.Rpt";
            }
            else
            {
                RV.ReportName = "rptPackingSlip.Rpt";
            }
            RV.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                RV.DirectPrint = "T";
            }

            // Reads MaxCounter1 from the ChallanList section, not from the invoice list section,
            // so challan and invoice page sizes are set apart.
            string strMaxRows = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
            ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, headf));
            ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
            ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxRows));
            ParameterList.Add(new Weldano.AmisysItem("Header", 0, Header));
            ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strID));


            RV.ParameterList = ParameterList;
            RV.Show();
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Dispatches on exact, case-sensitive combo text. Any text not listed, including an empty
        /// one, falls through to Print_InvoiceListNew. Exceptions from the print routines that are
        /// not caught inside them are logged here.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                string comboSelection = cmbPrintList.Text;
                // "Invoice" and "Invoice1" both use Print_Invoice1, which then turns the text into
                // the dialog's InvoiceFlag.
                if (comboSelection == "Invoice" || comboSelection == "Invoice1")
                {
                    Print_Invoice1();
                }
                else if (comboSelection == "GST Summary" || comboSelection == "TCS Summary" || comboSelection == "GST Summary-HSNDetails" || comboSelection == "GST Summary-Details" || comboSelection == "CustWise GST Summary" || comboSelection == "CustWise GST Summary-Details")
                {
                    Print_GSTSummary();
                }
                else if (cmbPrintList.Text == "Invoice Trasport")
                {
                    Print_HasteInvoice();
                }
                else if (comboSelection == "Challan" || comboSelection == "Challan Trasport" || comboSelection == "Challan-Double" || comboSelection == "Packing Slip" || comboSelection == "Transport")
                {
                    Print_DelivaryChallan_Double();
                }
                else if (comboSelection == "InvoiceDetail")
                {
                    Print_InvoiceListdetailNew();
                }
                else
                {
                    Print_InvoiceListNew();
                }
            }
            catch (Exception De)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + De.Message + " Source : " + De.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints a GST or TCS summary over the checked, visible rows and the period chosen in
        /// amPeriod, then clears every check mark. Unlike the other print routines, this loop runs
        /// over all rows, including the final one, and Count is not used.
        /// </summary>
        public void Print_GSTSummary()
        {
            try
            {
                string SelIds = "";
                int Count = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int intCnt = 0;
                for (int I = 0; I < dataGridView1.Rows.Count; I++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                    {
                        Int64 OId = 0;
                        if (dataGridView1.Rows[I].Visible == true)
                        {
                            OId = Int64.Parse(dataGridView1["IM_Id", I].Value.ToString());
                            SelIds = SelIds + OId + ",";
                            intCnt += 1;
                        }
                    }
                }
                // The warning text differs from the other routines, but the rule is the same: with
                // no selection, nothing is printed.
                if (intCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The guard is always true once intCnt is positive; it removes the trailing comma
                // from a list like "3,7,".
                if (SelIds.Length > 0)
                    SelIds = SelIds.Substring(0, SelIds.Length - 1);

                string headf = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    headf = "Y";
                }
                else
                {
                    headf = "N";
                }

                ABM_6.Reports.Master.rptViewer RV = new ABM_6.Reports.Master.rptViewer();
                // Each summary selection maps to its own report file. DirectPrint is never set in
                // this method, so the preview checkbox has no effect on summaries.
                if (cmbPrintList.Text == "GST Summary")
                    RV.ReportName = "rptSalesGSTSummary.rpt";
                else if (cmbPrintList.Text == "TCS Summary")
                    RV.ReportName = "rptSalesTCSSummary.rpt";
                else if (cmbPrintList.Text == "GST Summary-Details")
                    RV.ReportName = "rptSalesGSTSummaryDetails.rpt";
                else if (cmbPrintList.Text == "GST Summary-HSNDetails")
                    RV.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                else if (cmbPrintList.Text == "CustWise GST Summary")
                    RV.ReportName = "rptSalesGSTSummary_Cust.rpt";
                else if (cmbPrintList.Text == "CustWise GST Summary-Details")
                    RV.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                else if (cmbPrintList.Text == "GST Summary1")
                    RV.ReportName = "rptSalesGSTSummary1.rpt";

                // The period is shown in the header and passed separately as FromDate and ToDate,
                // using the short date format of the current culture.
                string DateHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                RV.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, headf));
                ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, SelIds));
                ParameterList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear));
                ParameterList.Add(new Weldano.AmisysItem("Header", 0, DateHeader));
                ParameterList.Add(new Weldano.AmisysItem("FromDate", 0, FromDate.ToShortDateString()));
                ParameterList.Add(new Weldano.AmisysItem("ToDate", 0, ToDate.ToShortDateString()));
                // "--ALL--" gives an empty SubHeader, so the report prints no registration-type
                // line. Any other choice is printed as is.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    ParameterList.Add(new Weldano.AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString()));
                }
                else
                {
                    ParameterList.Add(new Weldano.AmisysItem("SubHeader", 0, ""));
                }

                RV.ParameterList = ParameterList;
                RV.Show();
                // Runs only after Show returns. Unchecking select-all before the loop means the
                // loop has the last word on every row's check cell.
                chkSelectAll.Checked = false;
                for (int I = 0; I < dataGridView1.Rows.Count; I++)
                {
                    dataGridView1[0, I].Value = 0;
                }
            }
            catch (Exception De)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + De.Message + " Source : " + De.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the checked, visible rows as a challan. It follows the same selection and
        /// "reference" rules as Print_DelivaryChallan, but uses its own report.
        /// </summary>
        public void Print_Challan()
        {
            int Count = dataGridView1.Rows.Count - 1;
            int intCnt = 0;
            List<Int64> listIds = new List<long>();
            string strID = "";

            for (int I = 0; I < Count; I++)
            {
                Int64 OId = 0;
                if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                {
                    if (dataGridView1.Rows[I].Visible == true)
                    {
                        if (dataGridView1[5, I].Value != null && dataGridView1[5, I].Value.ToString() != "reference")
                        {
                            OId = Int64.Parse(dataGridView1["IM_Id", I].Value.ToString());
                            strID += OId.ToString() + ",";
                            intCnt += 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
            }
            if (intCnt == 0)
            { MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning); return; }

            strID = strID.Substring(0, strID.Length - 1);

            string headf = "N";
            if (ChkWithAddress.Checked == true)
            {
                headf = "Y";
            }
            else
            {
                headf = "N";
            }

            ABM_6.Reports.Master.rptViewer RV = new ABM_6.Reports.Master.rptViewer();

            RV.ReportName = "rptInvoiceChallan.Rpt";
            RV.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                RV.DirectPrint = "T";
            }

            // Reads MaxCounter under ChallanList, a different key from the MaxCounter1 used for
            // packing slips, so the two layouts can page differently.
            string strMaxRows = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

            List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
            ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, headf));
            ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
            ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxRows));
            // The combo text becomes the report header, so the heading printed matches what the
            // user selected.
            ParameterList.Add(new Weldano.AmisysItem("Header", 0, cmbPrintList.Text));
            ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strID));


            RV.ParameterList = ParameterList;
            RV.Show();
        }

        /// <summary>
        /// Clears the customer, item, supplier and agent selections shared on Program.oGlobal, so
        /// other forms do not pick up stale ids once this list closes.
        /// </summary>
        private void frmGInvoiceRetailList1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // Puts a new, unshown instance in the global slot, so the next time the list is opened
            // from that slot it starts with fresh state instead of this closed form.
            Program.frmZGInvoiceList = new frmGInvoiceRetailList1();
        }
        /// <summary>
        /// Reports how many invoices are checked, counting up to 2, and the id of the last checked
        /// row it reached. Callers can treat intSelRecs == 1 as exactly one selection. If nothing
        /// is checked, intSelRecs is 0 and intID keeps the value passed in.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int intRecords = dataGridView1.Rows.Count;
                intSelRecs = 0;

                for (int intRow1 = 0; intRow1 < intRecords - 1; intRow1++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow1].Value) == true)
                    {
                        intID = Int64.Parse(dataGridView1["IM_Id", intRow1].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        // Also stores the row index in the form field intRow. When two rows are
                        // checked, both intID and intRow end up pointing at the second one.
                        intRow = intRow1;
                        if (intSelRecs > 1)
                            break;
                    }
                }
            }
            catch (Exception De)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + De.Message + " Source : " + De.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the checked rows with the transport invoice report. It passes the ids as a comma
        /// list and a fixed type id "1" in strIds2 in place of asking the multi-type dialog.
        /// Visibility is not checked here, so hidden but checked rows are printed too.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int Count = dataGridView1.Rows.Count - 1;
            int intCnt = 0;
            long[] CheckedID = new long[Count];
            List<Int64> listIds = new List<long>();
            string strId1 = "";
            string strId2 = "";
            for (int I = 0; I < Count; I++)
            {
                Int64 OId = 0;
                if (Convert.ToBoolean(dataGridView1[0, I].Value) == true)
                {
                    OId = Int64.Parse(dataGridView1["IM_Id", I].Value.ToString());
                    CheckedID[intCnt] = OId;
                    strId1 += OId + ",";
                    intCnt += 1;
                }
            }
            if (intCnt <= 0)
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Safe from an empty string because the check above returns when intCnt is 0.
            strId1 = strId1.Substring(0, strId1.Length - 1);

            int invCount = 1;
            long[] rptids1 = new Int64[invCount];
            rptids1[0] = 1;
            strId2 = "1";

            string headf = "N";
            if (ChkWithAddress.Checked == true)
            {
                headf = "Y";
            }
            else
            {
                headf = "N";
            }

            ABM_6.Reports.Master.rptViewer RV = new ABM_6.Reports.Master.rptViewer();

            RV.ReportName = "rptInvoiceHDReport.rpt";
            RV.ReportPath = Program.oGlobal.RptPath;
            if (chkPrintPreview.Checked == false)
            {
                RV.DirectPrint = "T";
            }

            // Uses the same MaxCounter1 key of DBSalesGInvoiceList as the standard invoice prints,
            // so both share one rows-per-page setting.
            string strMaxRows = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

            List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();

            ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, headf));
            ParameterList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName));
            ParameterList.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxRows));
            ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, strId1));
            ParameterList.Add(new Weldano.AmisysItem("strIds2", 0, strId2));

            RV.ParameterList = ParameterList;
            RV.Show();
        }

        /// <summary>
        /// Refills the grid whenever this checkbox is clicked. It has no try/catch of its own, so
        /// an exception from the refill is not logged or shown by this form's handler.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }
    }
}
