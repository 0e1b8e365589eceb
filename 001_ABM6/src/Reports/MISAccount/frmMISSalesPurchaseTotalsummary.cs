/*
 * Shows a receivable-versus-payable summary for the period chosen in amisysPeriodL1 and can send
 * checked rows to a report. Each activation rebuilds the grid columns, the print list and the
 * shared context menu, applies the stored period setting, then calls FillGV. The Filter button and
 * the Enter key call FillGV again. FillGV asks ObjLedgerDL.Read_TotalSummary for type "I" and then
 * type "P" rows and lays them out as two headed blocks followed by a net line. PrintList clears
 * this machine's rows in the report table, saves the checked grid rows there under
 * Program.oGlobal.MacId, and opens a viewer keyed by that id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Reports.DataLayer;
using ABM6_Reports.Defination;
using ClassLibrary1;


namespace ABM_6.Reports.MISAccount
{
    public partial class frmMISSalesPurchaseTotalsummary : Form
    {
        /// <summary>
        /// Shared by every catch block in the form: each one builds its error text here, shows it
        /// and writes it to the exception log.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Built once with the form; FillGV uses it to read the summary and PrintList uses it to
        /// clear and fill the report rows.
        /// </summary>
        private ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);

        public frmMISSalesPurchaseTotalsummary()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Must run before FillGV, since FillGV and PrintList address grid columns by the names and
        /// positions that the SetGridViewList call for the key "TotalSummry" leaves in place.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                // Clearing first means the columns left after this method are only those that
                // SetGridViewList creates, however often the form is activated.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("TotalSummry", ref this.dataGridView1, "N");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                // With user rows allowed, the grid keeps a trailing new-row entry, and both
                // dataGridView1_CellEnter and PrintList skip that last row by index.
                dataGridView1.AllowUserToAddRows = true;
                // This overrides the MultiSelect = false set in the designer.
                dataGridView1.MultiSelect = true;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        private void frmSalesPurchasesummary_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   " + "Start.");
                AmiTheme2016.ApplyTheme(this);

                // Pressing Escape then clicks btnCancel, which closes the form.
                this.CancelButton = btnCancel;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Traced for two "I" rows and one "P" row: row 0 is the Amount Receivable header, rows 1-2
        /// the income rows, row 3 blank, row 4 the Amount Payable header, row 5 the payable row,
        /// row 6 blank and row 7 Total Pending Income. iRow2 always points at the next row to fill,
        /// so each Rows.Add must stay paired with its increment. Any exception stops filling and
        /// leaves the rows added so far.
        /// </summary>
        public void FillGV()
        {
            try
            {

                int iRow2 = 0;
                ABM6_Voucher.Defination.Filter oLFilter = new ABM6_Voucher.Defination.Filter();
                oLFilter.FromDate = amisysPeriodL1.FromDate;
                oLFilter.ToDate = amisysPeriodL1.ToDate;
                // "I" selects the receivable rows. The same filter object is reused with "P" for
                // the payable block.
                oLFilter.Type = "I";
                DataTable oLdt = new DataTable();
                this.ObjLedgerDL.Read_TotalSummary(oLFilter,ref oLdt);
                // Rows are cleared on each call, so repeated Filter or Enter presses replace the
                // grid rather than append to it.
                dataGridView1.Rows.Clear();
                dataGridView1.Rows.Add();
                
                dataGridView1["SalesAccName", iRow2].Value = "Amount Receivable";
                dataGridView1["VType", iRow2].Value ="I";
                dataGridView1.Rows[iRow2].DefaultCellStyle.BackColor = Color.LightPink;
                iRow2++;

                
                Double dTotalPend=0;
                
                for (int i = 0; i < oLdt.Rows.Count; i++)
                {
                    dataGridView1.Rows.Add();

                    string IM_Prefix = "";
                    string sName = "";

                    // A DBNull prefix becomes an empty string through ToString, so null and empty
                    // prefixes are both shown as an opening balance.
                    if (oLdt.Rows[i]["IM_Prefix"] != null && oLdt.Rows[i]["IM_Prefix"].ToString() != "")
                    {
                        IM_Prefix = oLdt.Rows[i]["IM_Prefix"].ToString();
                    }
                    if (IM_Prefix == "")
                    {
                        sName = "Opening Of Customer";
                    }
                    else
                    {
                        sName = oLdt.Rows[i]["SalesAccName"].ToString();
                    }
                   
                    dataGridView1["VType", iRow2].Value = oLdt.Rows[i]["VType"].ToString();
                    dataGridView1["SalesAccName", iRow2].Value = sName;
                    dataGridView1["IM_Prefix", iRow2].Value = IM_Prefix;
                    dataGridView1["R_Amt", iRow2].Value = oLdt.Rows[i]["R_Amt"].ToString();
                    dataGridView1["RcvdAmount", iRow2].Value = oLdt.Rows[i]["RcvdAmount"].ToString();
                    dataGridView1["Pending", iRow2].Value = oLdt.Rows[i]["Pending"].ToString();
                    // The Pending text must parse as a number. An empty or non-numeric value
                    // throws here and ends the fill through the catch.
                    dTotalPend += Convert.ToDouble(oLdt.Rows[i]["Pending"].ToString());
                    iRow2++;
                }
                // The header row gets the block total as a Double, while the data rows hold text.
                // With Pending values of 500 and 300, the header shows 800.
                dataGridView1["Pending", 0].Value = dTotalPend;
                // This adds the blank separator row. The increment that follows moves iRow2 onto
                // the row that the next Rows.Add creates for the payable header.
                dataGridView1.Rows.Add();
                iRow2++;


                oLFilter.Type = "P";
                oLdt = new DataTable();
                this.ObjLedgerDL.Read_TotalSummary(oLFilter, ref oLdt);
                dataGridView1.Rows.Add();


                dataGridView1["SalesAccName", iRow2].Value = "Amount Payable";
                dataGridView1["VType", iRow2].Value = "P";
                dataGridView1.Rows[iRow2].DefaultCellStyle.BackColor = Color.LightPink;
           
                // The header index is kept because the payable total is written back to it only
                // after the loop has moved iRow2 on.
                int  iRga = iRow2;
                iRow2++;
                Double dTotalRecg = 0;
                
                for (int i = 0; i < oLdt.Rows.Count; i++)
                {
                    dataGridView1.Rows.Add();

                    string IM_Prefix = "";
                    string sName = "";

                    if (oLdt.Rows[i]["IM_Prefix"] != null && oLdt.Rows[i]["IM_Prefix"].ToString() != "")
                    {
                        IM_Prefix = oLdt.Rows[i]["IM_Prefix"].ToString();
                    }
                    if (IM_Prefix == "")
                    {
                        sName = "Opening Of Supplier";
                    }
                    else
                    {
                        sName = oLdt.Rows[i]["SalesAccName"].ToString();
                    }
                   
                    dataGridView1["VType", iRow2].Value = oLdt.Rows[i]["VType"].ToString();
                    dataGridView1["SalesAccName", iRow2].Value = sName;
                    dataGridView1["IM_Prefix", iRow2].Value = IM_Prefix;
                    dataGridView1["R_Amt", iRow2].Value = oLdt.Rows[i]["R_Amt"].ToString();
                    dataGridView1["RcvdAmount", iRow2].Value = oLdt.Rows[i]["RcvdAmount"].ToString();
                    dataGridView1["Pending", iRow2].Value = oLdt.Rows[i]["Pending"].ToString();
                    dTotalRecg += Convert.ToDouble(oLdt.Rows[i]["Pending"].ToString());
                    iRow2++;
                }
                dataGridView1["Pending", iRga].Value = dTotalRecg;

                dataGridView1.Rows.Add();
                iRow2++;
                dataGridView1.Rows.Add();

                dataGridView1["SalesAccName", iRow2].Value = "Total Pending Income";
                // The net figure is receivable pending minus payable pending: with 800 and 200 it
                // shows 600.
                dataGridView1["Pending", iRow2].Value = dTotalPend - dTotalRecg;
                dataGridView1.Rows[iRow2].DefaultCellStyle.BackColor = Color.LightPink;

                    
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on every activation, not only the first. Switching back to this form therefore
        /// rebuilds the columns, resets the menu and print list, and reloads the grid.
        /// </summary>
        private void frmSalesPurchasesummary_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   " + "Start.");
                AmiTheme2016.ApplyTheme(this);

                amisysPeriodL1.Focus();
                AddColumn();
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Summary");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                // The context menu is one shared strip, so its items are replaced here each time,
                // and its Print entry calls this form's btnPrint_Click.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // A missing key returns the default "M", so the period is reset to the program
                // dates unless the INI file holds another value.
                string sPlace = INIAccess.INIRead(Program.oGlobal.CompanyIni, "TotalSummry", "Period", "M");

                if (sPlace=="M")
                {
                    
                    amisysPeriodL1.FromDate = Program.FromDate;
                    amisysPeriodL1.ToDate = Program.ToDate;

                    // Period is set to "DATEWISE" and then to "MONTHWISE" before Month is set.
                    // These three assignments run in this order.
                    amisysPeriodL1.Period = "DATEWISE";
                    amisysPeriodL1.Period = "MONTHWISE";
                    amisysPeriodL1.Month = "-------All-------";
                    
                }
               
               
                FillGV();
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// The form sees keys before its controls because KeyPreview is true in the designer, so
        /// Enter reloads the grid from any control.
        /// </summary>
        private void frmSalesPurchasesummary_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)(Keys.Escape))
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == '\r') //ENTER
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                PrintList();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only rows whose column 0 converts to true are saved. A null cell converts to false, so
        /// unchecked rows are skipped. Column positions 1, 2, 4 and 7 to 10 map to the report
        /// fields, so they must match the layout built by AddColumn.
        /// </summary>
        public void PrintList()
        {
            try
            {

                // Removing this machine's earlier rows first keeps rows from previous prints out
                // of the new report.
                int iRst = ObjLedgerDL.Delete_rpt_ledgerList(Program.oGlobal.MacId);
              
                List<RptLedger> oLRptLedger = new List<RptLedger>();

                int iRow = this.dataGridView1.Rows.Count;

                // Stops before the last row, which is the grid's new-row entry while
                // AllowUserToAddRows is true.
                for (int j = 0; j < iRow-1; j++)
                {
                    if (Convert.ToBoolean(this.dataGridView1[0, j].Value) == true)
                    {

                        RptLedger oRptLedger = new RptLedger();
                        oRptLedger.MacId__L_MacId = Program.oGlobal.MacId;
                        // Id is the one-based grid position, so the saved rows keep their
                        // on-screen order.
                        oRptLedger.Id__L_Id = j + 1;
                        if (dataGridView1[1, j].Value != null)
                        {
                            oRptLedger.AccId__L_AccId = Convert.ToInt64(dataGridView1[1, j].Value.ToString());
                        }
                        if (dataGridView1[2, j].Value != null)
                        {
                            oRptLedger.AccName__L_AccName = dataGridView1[2, j].Value.ToString();
                        }
                        if (dataGridView1[4, j].Value != null)
                        {
                            oRptLedger.Extra__L_Extra = this.dataGridView1[4, j].Value.ToString();
                        }
                        if (dataGridView1[7, j].Value != null)
                        {
                            oRptLedger.BalAmt__L_BalAmt = this.dataGridView1[7, j].Value.ToString();
                        }
                        if (this.dataGridView1[8, j].Value != null)
                        {
                            // These columns must hold numbers. Text in a checked row here would
                            // throw and abort the print before anything is saved.
                            oRptLedger.DebitAmt__L_DebitAmt = Convert.ToDouble(this.dataGridView1[8, j].Value.ToString());
                        }
                        if (this.dataGridView1[9, j].Value != null)
                        {
                            oRptLedger.CreditAmt__L_CreditAmt = Convert.ToDouble(this.dataGridView1[9, j].Value.ToString());
                        }
                        if (this.dataGridView1[10, j].Value != null)
                        {
                            oRptLedger.Extra1__L_Extra1 = this.dataGridView1[10, j].Value.ToString();
                        }

                        oRptLedger.Extra2__L_Extra2 = "Y";

                        oLRptLedger.Add(oRptLedger);

                    }
                }
                ObjLedgerDL.SaveIntoRptLedger(oLRptLedger);
                    string sRName = "";

                    sRName = "GroupSummry.rpt";


                    ABM_6.Reports.Master.rptViewerCustomer rptView = new ABM_6.Reports.Master.rptViewerCustomer();
                    rptView.ReportName = sRName.ToString();
                    rptView.ReportPath = Program.oGlobal.RptPath;
                    rptView.ParameterFieldCount = 3;
                    // The viewer receives the machine id as its first parameter, which matches the
                    // MacId on the rows just saved.
                    rptView.item[0] = Program.oGlobal.MacId.ToString();
                  
                    rptView.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only column 0 becomes editable, and never on the last row. Entering any other cell sets
        /// the whole grid back to read-only, so users can change only the first column, which
        /// PrintList reads as a selection flag.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell CurCell = dataGridView1.CurrentCell;
                int iLastRow = dataGridView1.Rows.Count;
                int iColIndex = CurCell.ColumnIndex;
                int iRowIndex = CurCell.RowIndex;
                if (iColIndex == 0 && iRowIndex != (iLastRow-1))
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFooter_Paint(object sender, PaintEventArgs e)
        {

        }

        
    }
}
