/*
 * Shows the stock ledger of one item batch over a chosen period and sends it to a printed report.
 * Each time the form is activated it refills the item-group combo, the grid columns and the print
 * and filter lists. Picking an item in alstItem fills the batch combo, and picking a batch shows
 * that batch's rates and runs FillGV. FillGV is also run by Enter, the filter combo and the Filter
 * button. It writes an opening row, one row per stock movement with a running balance, a total, a
 * closing balance and a grand total. btnPrint reads those rows back at the same fixed column
 * indexes and row offsets, replaces this machine's rows in the report table and opens the report
 * viewer, so FillGV and btnPrint must keep their layouts in step.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM_6.Reports.Ledger;
using ABM_6.Reports.Master;
using ABM6_Item;
using Weldano;
using ABM6_Voucher.Defination;
using ClassLibrary1;
using System.Drawing;
using System.Reflection;

namespace ABM_6.Reports.Ledger
{
    public partial class frmItemLedgerPhrmaReport : Form
    {
        #region Var
        /// <summary>
        /// One data-layer object per form instance, built once from the program's company and
        /// global settings. Every opening-balance, ledger and report-table call goes through it.
        /// </summary>
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Shared by every error handler. Each catch rebuilds it, shows it in a message box and
        /// writes it to the exception log, so it only ever holds the latest error.
        /// </summary>
        private String LogMessage = "";
        #endregion Var

        #region Constructor
        public frmItemLedgerPhrmaReport()
        {
            InitializeComponent();
        }
        private void frmItemLedgerPhrmaReport_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // Makes Escape press btnCancel, which closes the form.
                CancelButton=btnCancel;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : "
                  + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from the stored "ItemLedgerReport" column layout. FillGV and btnPrint
        /// address cells by column index, so that layout must supply at least 15 columns in the
        /// expected order.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Clearing rows and columns first means the grid is empty and reconfigured on
                // every call, and any earlier ledger output is lost.
                AmiGridView.SetGridViewList("ItemLedgerReport", ref dataGridView1);

                // Sorting is turned off so the user cannot reorder rows. The opening, total,
                // closing and grand-total rows are found by position, and a sort would move them.
                for (int i = 0; i < dataGridView1.Columns.Count; i++)
                {
                    dataGridView1.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : "
                        + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : "
                   + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs on every activation, not only the first. Each time the form regains focus, the
        /// groups, columns, print list, filter and period are reset and the grid is emptied.
        /// </summary>
        private void frmItemLedgerPhrmaReport_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // The group combo must be filled before the item list is shown, because
                // AlstAccName_ShowList reads its selected item.
                Fill_ComboItemGrp();
                AddColumns();
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Ledger  Without BalQty");
                cmbPrintList.Items.Add("Ledger  With BalQty");

                // The first entry, without the balance column, is the default report. btnPrint
                // maps only these two exact texts to report files.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();

                cmbFilter.Items.Clear();
                cmbFilter.Items.Add("--- All ---");
                cmbFilter.Items.Add("Sales");
                cmbFilter.Items.Add("Purchase");
                // Setting the text of this drop-down list selects the "All" entry. A change of
                // selection raises cmbFilter_SelectedIndexChanged, which runs FillGV.
                cmbFilter.Text = cmbFilter.Items[0].ToString();

                alstItem.Focus();
                amPeriod.FromDate = Program.FromDate;
                amPeriod.ToDate = Program.ToDate;
                // The dates are assigned first and the mode is switched twice, so the control ends
                // in month mode with all months chosen.
                amPeriod.Period = "DATEWISE";
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                amPeriod.Focus();
                // The context menu is a single global strip that other forms also use. It is
                // cleared and given only a Copy entry each time this form is activated.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("Copy", ABM_6.Properties.Resources.Copy, CopyDataGridData_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : "
                        + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Constructor

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach it even while a child control has
        /// focus.
        /// </summary>
        private void frmItemLedgerPhrmaReport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // This only reassigns the CancelButton already set in Load.
                if (e.KeyChar == (char)Keys.Escape)
                {
                    CancelButton = btnCancel;
                }
                // Enter rebuilds the ledger from the current item, batch, period and filter.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    FillGV();
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : "
                        + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region User function



        /// <summary>
        /// Rebuilds the whole ledger grid. Row 0 is the opening balance and row 1 is left blank.
        /// Movements are inserted from row 2 onward, pushing the other placeholder rows down.
        /// Total, closing balance and grand total are then written fourth-, third- and
        /// last-from-the-end. Example: opening 50, then +20 and -30 gives an inward total of 70, an
        /// outward total of 30, running balances 70 and 40, a closing balance of 40 and a grand
        /// total of 70.
        /// </summary>
        public void FillGV()
        {
            try
            {
                List<StockMaster> lstStock = new List<ABM6_Voucher.Defination.StockMaster>();
                long BatId = 0;
                // With no batch chosen, BatId stays 0 and is passed as 0 to both data-layer reads.
                if (cmbbatch.Text != null && cmbbatch.Text.ToString() != "")
                {
                    BatId = ((AmisysItem)cmbbatch.SelectedItem).Value;

                }
                dataGridView1.Rows.Clear();
                // Six empty rows are inserted to hold the opening, spacer, total, closing, an
                // empty row and the grand total. Movement rows are later inserted between them.
                dataGridView1.Rows.Insert(0, 6);
                double OpeningBal = 0;
                double BalQty = 0;
                String OpBalBy = "+";
                String fromDate = "";
                String ToDate = "";

                DateTime Dt = amPeriod.FromDate;
                fromDate = Dt.ToString("yyyy-MM-dd"); 
                DateTime Dt1 = amPeriod.ToDate;
                ToDate = Dt1.ToString("yyyy-MM-dd"); 
                // The opening quantity is read for the item and batch as of the period start and
                // rounded to two places. It also becomes the starting value of the running
                // balance.
                OpeningBal = ObjLedgerDL.GetOpeninItem_Pharma(alstItem.SelId, BatId, Dt);
                OpeningBal = Math.Round(OpeningBal, 2);


                dataGridView1[2, 0].Value = Dt.ToString("dd/MM/yyyy");
                dataGridView1[4, 0].Value = "--OpeningBalance--";
                

                // A zero or positive opening goes in the inward column (10) and a negative one in
                // the outward column (11), kept negative. Column 13 shows it as the first balance
                // either way.
                if (OpeningBal >= 0.00)
                {
                    dataGridView1[10, 0].Value = OpeningBal;
                    dataGridView1[11, 0].Value = 0;
                    dataGridView1[13, 0].Value = OpeningBal;


                }
                // The two tests cover every number, so exactly one branch fills columns 10 and 11
                // of row 0 and both are set before being read below.
                if (OpeningBal < 0.00)
                {
                    dataGridView1[11, 0].Value = OpeningBal;
                    dataGridView1[10, 0].Value = 0;
                    dataGridView1[13, 0].Value = OpeningBal;


                }
                String VchType = "";
                if (cmbFilter.Text == "Sales")
                {
                    VchType = "I";

                }
                else if (cmbFilter.Text == "Purchase")
                {
                    VchType = "P";
                }

                // Movements come back for the item, batch and date range, with the dates formatted
                // as yyyy-MM-dd strings.
                lstStock = ObjLedgerDL.ReadAllStockLdgrNew(alstItem.SelId, BatId, fromDate, ToDate, VchType, "", "", "", "", "");

                // The inward and outward totals start from the opening row's cells, so the total
                // row includes the opening quantity on whichever side it was placed. A negative
                // opening starts the outward total below zero.
                double GDr = Convert.ToDouble(dataGridView1[10, 0].Value.ToString());
                double GCR = Convert.ToDouble(dataGridView1[11, 0].Value.ToString());

                int RowIndex = 0;
                for (int i = 0; i < lstStock.Count; i++)
                {
                    // Each movement is inserted right after the previous one. Row index i + 2
                    // shifts the remaining placeholder rows one place further down.
                    dataGridView1.Rows.Insert(RowIndex + 2, 1);

                    // The filter value is no longer needed, so the variable is reused for this
                    // movement's own type, which picks the label in column 8.
                    VchType = lstStock[i].VoucherType__S_VoucherType;



                    dataGridView1[0, RowIndex + 2].Value = (i + 1);
                    dataGridView1[1, RowIndex + 2].Value = lstStock[i].Id__S_Id;
                    dataGridView1[2, RowIndex + 2].Value = lstStock[i].Date__S_Date.ToShortDateString();
                    dataGridView1[3, RowIndex + 2].Value = lstStock[i].AccId__S_AccId;
                    dataGridView1[4, RowIndex + 2].Value = lstStock[i].AccName;
                    // Column 7 is left empty for movements without a bill number.
                    if (lstStock[i].BillNo__S_BillNo != "")
                    {
                        dataGridView1[7, RowIndex + 2].Value = lstStock[i].BillNo__S_BillNo;
                    }
                    // Only types I, P and S get a label. Any other type leaves column 8 empty.
                    if (VchType == "I")
                    {
                        dataGridView1[8, RowIndex + 2].Value = "Sales";
                    }
                    else if (VchType == "P")
                    {
                        dataGridView1[8, RowIndex + 2].Value = "Purchase";

                    }
                    else if (VchType == "S")
                    {
                        dataGridView1[8, RowIndex + 2].Value = "Stock JV";

                    }
                    // A movement is treated as inward or outward by its sign character alone. A
                    // sign other than + or - adds nothing to the totals and leaves the balance
                    // unchanged.
                    double OutQty = 0, InQty = 0;
                    if (lstStock[i].QtySign__S_QtySign == '+')
                    {
                        dataGridView1[10, RowIndex + 2].Value = lstStock[i].Qty__S_Qty;
                        GDr = GDr + lstStock[i].Qty__S_Qty;
                        dataGridView1[11, RowIndex + 2].Value = 0;
                        InQty = lstStock[i].Qty__S_Qty;
                    }
                    if (lstStock[i].QtySign__S_QtySign == '-')
                    {
                        dataGridView1[10, RowIndex + 2].Value = 0;
                        dataGridView1[11, RowIndex + 2].Value = lstStock[i].Qty__S_Qty;
                        // The outward total is increased by each outward quantity, so GCR rises
                        // above its starting value as stock goes out.
                        GCR = GCR + lstStock[i].Qty__S_Qty;

                        OutQty = lstStock[i].Qty__S_Qty;

                    }
                    // The balance is always updated as plus inward minus outward. Example: balance
                    // 50 with an outward 30 becomes 20.
                    if (OpBalBy == "+")
                    {
                        OpeningBal -= OutQty;
                        OpeningBal += InQty;
                    }

                    if (OpBalBy == "-")
                    {
                        OpeningBal += OutQty;
                        OpeningBal -= InQty;
                    }



                    // These two checks run back to back in the same pass. A negative balance sets
                    // "-", and the second check at once sees the still-negative balance and sets
                    // "+" again. So OpBalBy is "+" at the start of every pass, and only the first
                    // update branch above ever runs.
                    if (OpBalBy == "+")
                    {
                        if (OpeningBal >= 0.00)
                        {
                        }

                        else
                        {
                            OpBalBy = "-";
                        }

                    }
                    if (OpBalBy == "-")
                    {
                        if (OpeningBal >= 0.00)
                        {

                        }
                        else
                        {
                            OpBalBy = "+";

                        }
                    }


                    // Column 13 carries the running balance after this movement, and column 14
                    // carries the movement's remarks.
                    dataGridView1[13, RowIndex + 2].Value = OpeningBal;
                    dataGridView1[14, RowIndex + 2].Value = lstStock[i].Remarks__S_Remarks;
                    RowIndex++;

                }
                // The row count is read after all inserts, so the offsets below count from the end
                // of the grid. If the grid holds only these rows, 3 movements give 9 rows: Total
                // at 5, closing at 6, and grand total at 8.
                int RowCnt = dataGridView1.Rows.Count;
                GDr = Math.Round(GDr, 2);
                GCR = Math.Round(GCR, 2);
                // The Total row shows the rounded inward and outward sums, each including the
                // opening quantity.
                dataGridView1[4, RowCnt - 4].Value = "Total";
                dataGridView1[10, RowCnt - 4].Value = GDr;
                dataGridView1[11, RowCnt - 4].Value = GCR;
                dataGridView1.Rows[RowCnt - 4].DefaultCellStyle.BackColor = Color.DarkGray;
                dataGridView1.Rows[RowCnt - 4].DefaultCellStyle.ForeColor = Color.DarkRed;

                // Both grand-total cells receive the larger of the two totals. Example: inward 70
                // and outward 30 put 70 in both columns. When the totals are equal, the first
                // branch takes them.
                if (GCR <= GDr)
                {
                    dataGridView1[10, RowCnt - 1].Value = GDr;
                    dataGridView1[11, RowCnt - 1].Value = GDr;
                }
                else if (GCR >= GDr)
                {
                    dataGridView1[10, RowCnt - 1].Value = GCR;
                    dataGridView1[11, RowCnt - 1].Value = GCR;
                }
                // The closing row is dated the period end, and the final running balance goes in
                // the inward column even when it is negative.
                dataGridView1[2, RowCnt - 3].Value = Dt1.ToString("dd/MM/yyyy");
                dataGridView1[4, RowCnt - 3].Value = "--ClosingBalance--";
                dataGridView1[10, RowCnt - 3].Value = OpeningBal;


                dataGridView1[4, RowCnt - 1].Value = "Grand Total";
                // The last row's colours come from program-wide settings, while the Total row uses
                // fixed colours.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;


            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : "
                        + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion User function

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Copies the grid into report records, one per row from row 0 up to five rows before the
        /// end. The last five rows are not exported; instead the closing and grand-total values are
        /// read from their fixed offsets and repeated on every record. It then replaces this
        /// machine's rows in the report table and opens the chosen report.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                List<ABM6_Reports.Defination.RptItemLedger> lstLdgr = new List<ABM6_Reports.Defination.RptItemLedger>();
                int RNO = dataGridView1.Rows.Count;
                // The row count is read once, so the closing (RNO - 3) and grand total (RNO - 1)
                // offsets match the positions FillGV wrote them to.
                for (int i = 0; i < RNO - 5; i++)
                {
                    ABM6_Reports.Defination.RptItemLedger oRptLdgr = new ABM6_Reports.Defination.RptItemLedger();
                    // Month mode with month "0" labels the report with the current calendar year,
                    // not the period's year. Any other non-date mode shows the month name.
                    if (amPeriod.Period == "MONTHWISE" && amPeriod.Month.ToString() == "0")
                    {
                        oRptLdgr.FromDate__L_FromDate = "Year :";
                        oRptLdgr.Month__L_Month = DateTime.Now.Year.ToString();
                    }
                    else
                    {
                        oRptLdgr.FromDate__L_FromDate = "Mounth :";
                        oRptLdgr.Month__L_Month = amPeriod.MonthName.ToString();
                    }
                    // Date mode overrides the labels set just above with From and To dates.
                    if (amPeriod.Period == "DATEWISE")
                    {
                        oRptLdgr.Year__L_Year = "From :";
                        oRptLdgr.Month__L_Month = "-  To :";
                        oRptLdgr.FromDate__L_FromDate = amPeriod.FromDate.ToShortDateString();
                        oRptLdgr.Todate__L_Todate = amPeriod.ToDate.ToShortDateString();
                    }
                    oRptLdgr.MacId__L_MacId = Program.oGlobal.MacId;
                    oRptLdgr.Id__L_Id = i + 1;
                    // Rows without a date, such as the blank spacer row, are marked with Extra1
                    // "Y". Convert.ToDateTime uses the current culture, so the dd/MM/yyyy opening
                    // date parses as intended only under a day-first culture.
                    if (dataGridView1[2, i].Value != null)
                    {
                        oRptLdgr.Date__L_Date = Convert.ToDateTime(dataGridView1[2, i].Value.ToString());
                    }
                    else
                    {
                        oRptLdgr.Extra1__L_Extra1 = "Y";
                    }
                    if (dataGridView1[4, i].Value != null)
                    {
                        oRptLdgr.Particulars__L_Particulars = dataGridView1[4, i].Value.ToString();
                    }
                    if (dataGridView1[5, i].Value != null)
                    {
                        oRptLdgr.Narration__L_Narration = dataGridView1[5, i].Value.ToString();
                    }
                    if (dataGridView1[7, i].Value != null)
                    {
                        oRptLdgr.VchNo__L_VchNo = dataGridView1[7, i].Value.ToString();
                    }
                    if (dataGridView1[8, i].Value != null)
                    {
                        oRptLdgr.Type__L_Type = dataGridView1[8, i].Value.ToString();
                    }
                    if (dataGridView1[10, i].Value != null)
                    {
                        oRptLdgr.InwordQty__L_InwordQty = Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                    }
                    if (dataGridView1[11, i].Value != null)
                    {
                        oRptLdgr.OutwordQty__L_OutwordQty = Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                    }
                    // The balance defaults to the text "0" for rows whose column 13 is empty.
                    oRptLdgr.BalQty__L_BalQty = "0";
                    if (dataGridView1[13, i].Value != null)
                    {
                        oRptLdgr.BalQty__L_BalQty = dataGridView1[13, i].Value.ToString();
                    }
                    if (dataGridView1[14, i].Value != null)
                    {
                        oRptLdgr.Extra__L_Extra = dataGridView1[14, i].Value.ToString();
                    }
                    oRptLdgr.Extra2__L_Extra2 = "Y";


                    oRptLdgr.AccId__L_AccId = alstItem.SelId;
                    oRptLdgr.AccName__L_AccName = alstItem.SelText;


                    // Every record carries the same closing quantities and closing date, taken
                    // from the closing row.
                    if (dataGridView1[10, RNO - 3].Value != null)
                    {
                        oRptLdgr.ClosingDrQty__L_ClosingDrQty =
                            Convert.ToDouble(dataGridView1[10, RNO - 3].Value.ToString());
                    }
                    if (dataGridView1[11, RNO - 3].Value != null)
                    {
                        oRptLdgr.ClosingCrQty__L_ClosingCrQty =
                            Convert.ToDouble(dataGridView1[11, RNO - 3].Value.ToString());
                    }
                    // No null check here: if the closing row has no date, the conversion throws
                    // and the catch block reports it.
                    oRptLdgr.ClosingDate__L_ClosingDate = Convert.ToDateTime(dataGridView1[2, RNO - 3].Value.ToString());

                    oRptLdgr.GrandTotal__L_GrandTotal = Convert.ToDouble(dataGridView1[10, RNO - 1].Value.ToString());


                    lstLdgr.Add(oRptLdgr);
                }

                // Old rows for this machine id are removed before saving, so each print leaves
                // only the current ledger for that machine in the report table.
                int r = ObjLedgerDL.Delete_rpt_itemledgerList(Program.oGlobal.MacId);
                ObjLedgerDL.SaveIntoRptItemLedger(lstLdgr);

                String WResult = "";

                // The two print choices select different report files. The selected text must
                // match the list entries exactly, or the report name stays empty.
                if (cmbPrintList.Text == "Ledger  Without BalQty")
                {
                    WResult = "ItemLedger.rpt";
                }
                if (cmbPrintList.Text == "Ledger  With BalQty")
                {
                    WResult = "ItemLedgerBal.rpt";
                }

                rptViewerCustomer frm = new rptViewerCustomer();
                frm.ReportName = WResult.ToString();
                frm.ReportPath = Program.oGlobal.RptPath;
                // Only the first parameter, the machine id, is filled. The report uses it to pick
                // this machine's saved rows.
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();

                frm.Show();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : "
                        + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs before the item list pops up. It places the list relative to gbWork1 and limits it
        /// to the selected group. If no group is selected, the cast yields null and reading Value
        /// throws into the catch block.
        /// </summary>
        private void AlstAccName_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork1.Location.X + 300;
                alstItem.Y_Axis = gbWork1.Location.Y + 100;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The search mode is read from the company INI file (section Common, key
                // ItemFilter) and defaults to "false" when the key is absent.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : "
                    + err.Source;
                MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Choosing an item only refills the batch list. The ledger itself is rebuilt when the
        /// batch selection changes.
        /// </summary>
        private void AlstAccName_SelIndexChanged()
        {
            try
            {
                Fill_ComboBatch();

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : "
                    + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists the batches of the selected item and selects the first one. That selection fires
        /// cmbbatch_SelectedIndexChanged, which fills the rate boxes and runs FillGV. If no batch
        /// is found, the combo stays empty and nothing else runs.
        /// </summary>
        public void Fill_ComboBatch()
        {
            try
            {
                cmbbatch.Items.Clear();
                List<ABM6_Item.Item> lstit = new List<ABM6_Item.Item>();
                // The item id is narrowed to int through text. An id outside the int range makes
                // int.Parse throw, which is reported by the catch block.
                int Id = int.Parse(alstItem.SelId.ToString());
                lstit = Program.ObjItemDL.comboItem(Id,"P");
                if (lstit.Count > 0)
                {
                    for (int i = 0; i < lstit.Count; i++)
                    {
                        cmbbatch.Items.Add(new AmisysItem(lstit[i].Name__IM_ItemName.ToString(), lstit[i].Id__IM_ItemId));
                    }
                    // Setting the text of a drop-down list selects the entry whose text matches,
                    // so this selects the first batch.
                    cmbbatch.Text = cmbbatch.Items[0].ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : "
                    + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the item-group combo and picks a default group.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {

                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> lstType = new List<ABM6_Item.ItemGroup>();
                lstType = Program.ObjItemDL.ComboItemGroup();

                if (lstType.Count > 0)
                {
                    for (int i = 0; i < lstType.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstType[i].Name__IM_ItemName.ToString(), lstType[i].Id__IM_ItemId));
                    }
                    // With two or more groups the second is preselected. With a single group that
                    // one is chosen.
                    if (cmbGroup.Items.Count < 2)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {
                        cmbGroup.Text = cmbGroup.Items[1].ToString();
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : "
                   + err.Source;
                MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Changing Sales/Purchase/All rebuilds the ledger at once with the new voucher-type
        /// filter.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : "
                   + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the chosen batch's rates and expiry, then rebuilds the ledger for that batch.
        /// </summary>
        private void cmbbatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                long sBatchId  = ((AmisysItem)cmbbatch.SelectedItem).Value;
                // Ids of zero or below skip the rate lookup, leaving the previous values in the
                // read-only boxes, but FillGV still runs.
                if (sBatchId > 0)
                {
                    Item oItem = new Item();
                    oItem = Program.ObjItemDL.ReadItemNew(long.Parse(sBatchId.ToString()), "P");
                    // The boxes are filled from purchase rates 4, 2, 3 and 1 and sale rate 1 of
                    // the batch record. The expiry date is parsed through its text form.
                    txtmrp.Text = oItem.PurchaseRate4__IM_PRate4.ToString();
                    txtpts.Text = oItem.PurchaseRate2__IM_PRate2.ToString();
                    txtptr.Text = oItem.PurchaseRate3__IM_PRate3.ToString();
                    txtSrate.Text = oItem.SaleRate1__IM_SRate1.ToString();
                    txtPrate.Text = oItem.PurchaseRate1__IM_PRate1.ToString();
                    dtpExpdate.Value = Convert.ToDateTime(oItem.ExpDate__IM_ExpDate.ToString());
                }
                // FillGV reads the batch from this combo, so it runs after the selection has
                // changed.
                FillGV();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : "
                  + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// On leaving the search box, the grid is searched for the typed text, unless the box still
        /// shows the hint.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // Empty text is not the hint, so an empty box is searched once before the hint is
                // put back.
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);

                }
                // An empty box gets the hint text back, so the hint is skipped on the next leave.
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                };


            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : "
                   + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clears the program-wide selected customer, item, supplier and agent ids so other screens
        /// do not pick up this form's selection.
        /// </summary>
        private void frmItemLedgerPhrmaReport_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // A closed form cannot be shown again, so the shared reference is replaced with a
            // fresh instance for the next time it is opened.
            Program.frmZitemLedger = new frmItemLedgerPhrmaReport();

        }

        /// <summary>
        /// Rebuilds the ledger with the current selections.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            FillGV();
        }

        /// <summary>
        /// Backs the Copy entry added to the shared context menu in the Activated handler, copying
        /// the grid's data.
        /// </summary>
        private void CopyDataGridData_Click(object sender, EventArgs e)
        {
            AmiGridView.CopyDataGridData(ref dataGridView1);
        }
    }
}
