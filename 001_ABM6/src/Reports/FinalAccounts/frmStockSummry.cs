/*
 * Builds a stock summary for the chosen item group. For each item, the ledger data layer supplies
 * the opening, inward, outward and closing quantities for the selected period, and the grid shows
 * them with the item's rate and stock value. Activated prepares the combos, the period, and which
 * controls are visible from the company INI file. FillGV is the central path and runs on Filter,
 * on Enter, on item selection and on the Stock at Office toggle. FillGv_Details then hides rows
 * with zero closing stock. Print, Print New, Copy Image and Show Ledger read back the visible rows
 * by the same fixed column positions, and all of them skip the grid's trailing row, which holds
 * the totals.
 */
using ABM6_Item;
using ABM6_Reports.DataLayer;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM_6.MDI;
namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmStockSummry : Form
    {
        #region ----------  Variable ----------  
        /// <summary>
        /// Shared by the catch blocks. Each one builds the error text here, shows it and writes it
        /// to the exception log instead of rethrowing, so a failed step leaves the form open.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Running sums of the inward and outward quantities of the rows FillGV keeps. FillGV
        /// resets them to zero before each fill and writes them into the trailing totals row.
        /// </summary>
        double TotalCredit = 0;
        double TotalDebit = 0;
        /// <summary>
        /// Created when the form is constructed, from the program-wide company and global objects.
        /// FillGV uses it for the per-item opening and balance figures, and btnPrint_Click uses it
        /// for the report table.
        /// </summary>
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);

        #endregion

        #region ----------  General Function ----------

        /// <summary>
        /// Constructor
        /// </summary>
        public frmStockSummry()
        {
            InitializeComponent();
        }
         
        /// <summary>
        /// This is used to Call AddColumn Function
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmStockSummry_Load(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // KeyPreview lets frmStockSummry_KeyPress see Enter before the focused control
                // does, so Enter anywhere on the form refreshes the grid.
                KeyPreview = true;
                AmiTheme2016.ApplyTheme(this);
                CancelButton = btnCancel;

                // The grid columns must exist before any fill, because FillGV and the print, copy
                // and ledger handlers address cells by these column positions and by the
                // "ImageName" column name.
                AddColumn();


                // The godown combo is shown only when the global ShowGodown flag is exactly "T".
                // It is still filled on every activation either way.
                if (Program.oGlobal.ShowGodown == "T")
                {
                    lblGodown.Visible = true;
                    cmbGoDown.Visible = true;
                    
                }
                else
                {
                    lblGodown.Visible = false;
                    cmbGoDown.Visible = false;
                }

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// fill godown  combo
        /// </summary>
        public void Fill_ComboGodown()
        {
            try
            {
                // The list always starts with a "----" entry of value 0. FillGV reads that text as
                // "no godown" and passes an empty godown name, so the first entry means all
                // godowns.
                List<GodownMaster> LstCategory = new List<GodownMaster>();
                LstCategory = Program.ObjItemDL.ComboItemGodown();

                cmbGoDown.Items.Clear();
                cmbGoDown.Items.Add(new AmisysItem("----", 0));

                if (LstCategory.Count > 0)
                {
                    for (int i = 0; i < LstCategory.Count; i++)
                    {
                        this.cmbGoDown.Items.Add(new Weldano.AmisysItem(LstCategory[i].Name__GM_Name.ToString(), LstCategory[i].Id__GM_Id));
                    }
                }
                // Selects the placeholder entry by its text, so each refill goes back to "all
                // godowns".
                cmbGoDown.Text = cmbGoDown.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                    + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// To add former column of gridview
        /// </summary>
        public void AddColumn()
        {
            try
            {
                // Rows are cleared before columns. The column definitions are then rebuilt from
                // the "StockSummry" grid layout, so calling AddColumn again leaves an empty grid
                // with fresh columns.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("StockSummry", ref dataGridView1);
                dataGridView1.RowHeadersVisible = false;
                // Keeps the grid's trailing new row. FillGV writes the totals into that last row,
                // and FillGv_Details, the print handlers and Copy Image all stop one row short of
                // Rows.Count to leave it out. Turning this off would put the totals on the last
                // item and drop that item from those loops.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
 
        /// <summary>
        /// To fill Group in combo box
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ABM6_Item.ItemGroup> LstCategory = new List<ABM6_Item.ItemGroup>();
                LstCategory = Program.ObjItemDL.ComboItemGroup();
                // The first entry has value 0. FillGV and alstItem_ShowList pass that value on as
                // the group id.
                cmbGroup.Items.Add(new Weldano.AmisysItem("-------   All   -------", 0));
                for (int i = 0; i < LstCategory.Count; i++)
                {
                    this.cmbGroup.Items.Add(new Weldano.AmisysItem(LstCategory[i].Name__IM_ItemName.ToString(), LstCategory[i].Id__IM_ItemId));
                }

                // Both branches select "All", also when the company has no item group.
                if (cmbGroup.Items.Count == 2)
                {
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
                else
                {
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
                
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
 
        /// <summary>
        /// To fill Qty. Sign
        /// </summary>
        public void Fill_ComboQtySign()
        {
            try
            {
                // FillGV compares CmbQtySign.Text against these exact strings, so the shown text
                // matters, not the numeric values.
                CmbQtySign.Items.Clear();
                CmbQtySign.Items.Add(new Weldano.AmisysItem("=", 0));
                CmbQtySign.Items.Add(new Weldano.AmisysItem(">", 1));
                CmbQtySign.Items.Add(new Weldano.AmisysItem(">=", 2));
                CmbQtySign.Items.Add(new Weldano.AmisysItem("<", 3));
                CmbQtySign.Items.Add(new Weldano.AmisysItem("<=", 4));
                // Each refill, including the one on every activation, puts the sign back to "=".
                CmbQtySign.Text = CmbQtySign.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the group does not reload the grid. The new group takes effect on the next
        /// FillGV call from Filter, Enter or an item selection.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fill Data in grid
        /// </summary>
        public void FillGV()
        {
            try
            {
                Int64 GrpId = 0;
                string m_FromDate = "";
                string m_ToDate = "";
                // Both dates come from the period control as it stands when FillGV runs. The
                // opening balance is taken at the from-date, and the balance covers from-date to
                // to-date.
                DateTime selfromDate = amPeriod.FromDate;
                m_FromDate = selfromDate.ToString("yyyy-MM-dd");
                DateTime seltoDate = amPeriod.ToDate;
                m_ToDate = seltoDate.ToString("yyyy-MM-dd");
                double m_Qty = 0;
                if (txtQty.Text != "")
                {
                    m_Qty = Convert.ToDouble(txtQty.Text.ToString());
                }
                else
                {
                    // -1 stands for "no quantity filter". A typed value of -1 therefore also turns
                    // the filter off.
                    m_Qty = -1;
                }
                dataGridView1.Rows.Clear();
                // The totals are reset here together with the rows, so repeated fills do not add
                // onto the previous run.
                TotalCredit = 0;
                TotalDebit = 0;
                // Fill_ComboItemGrp selects "All" (value 0) first, so a group is always selected.
                GrpId = Convert.ToInt64(((AmisysItem)cmbGroup.SelectedItem).Value.ToString());
                DataTable dt = new DataTable();
                // Fills dt with item rows for the selected group id and the text chosen in
                // alstItem. The loop below reads IM_ItemId, IM_ItemCode, IM_ItemName,
                // IM_ImagesName, GrpName and IM_PRate1 from it.
                Program.ObjItemDL.ReadAllItemNew_DataTable(ref dt, GrpId, alstItem.SelText);
                Int32 rw = 0;

                
                string GodownName = "";
                // The "----" placeholder maps to an empty godown name. Any other entry passes its
                // display text to both ledger calls.
                if (cmbGoDown.Text != "----")
                {
                    GodownName = cmbGoDown.Text.ToString();
                }

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Int64 accountid = Int64.Parse(dt.Rows[i]["IM_ItemId"].ToString());
                    double DrQty = 0;
                    double CrQty = 0;
                    double Bal = 0;
                    double total = 0;
                    double OpQty =0;
                    // The opening quantity at the from-date is rounded to two decimals before the
                    // balance call. The balance call receives it by ref and may replace it, so
                    // column 7 shows whatever that call leaves in OpQty.
                    OpQty = ObjLedgerDL.GetOpeninItem_New(accountid, selfromDate,0,"",GodownName);
                    OpQty = Math.Round(OpQty, 2);
                    // Returns the closing quantity and fills DrQty and CrQty by ref. The closing
                    // quantity is rounded to two decimals, and all quantity comparisons use the
                    // rounded value; for example, 4.999 becomes 5 and passes "= 5".
                    total = ObjLedgerDL.GetBalanceforStockSummary(accountid, selfromDate, seltoDate, "", GodownName, "", ref DrQty, ref CrQty, ref OpQty); 
                    total = Math.Round(total, 2);
                    // Each sign skips the item with continue unless its test holds, so skipped
                    // items add nothing to the grid or to the totals.
                    if (m_Qty != -1)
                    {
                        if (CmbQtySign.Text == "=")
                        {
                            if (total != m_Qty)
                            {
                                continue;
                            }
                        }

                        if (CmbQtySign.Text == ">")
                        {
                            if (!(total > m_Qty))
                            {
                                continue;
                            }
                        }

                        // For ">=", an item is skipped only when its closing quantity is below the
                        // entered quantity and its opening also differs from it. For example, with
                        // quantity 5, closing 3 and opening 5, the item is still kept.
                        if (CmbQtySign.Text == ">=")
                        {
                            if (total < m_Qty && OpQty != m_Qty)
                            {
                                continue;
                            }
                        }

                        if (CmbQtySign.Text == "<")
                        {
                            if (!(total < m_Qty))
                            {
                                continue;
                            }
                        }

                        // For "<=", an item is kept when its closing quantity is not above the
                        // entered quantity, or when its opening equals that quantity.
                        if (CmbQtySign.Text == "<=")
                        {
                            if (total > m_Qty && OpQty != m_Qty)
                            {
                                continue;
                            }
                        }
                    }

                    // Rows.Add inserts before the trailing new row, so rw counts only the kept
                    // items and matches each added row's index.
                    dataGridView1.Rows.Add();
                    dataGridView1[0, rw].Value = rw + 1;
                    dataGridView1[1, rw].Value = dt.Rows[i]["IM_ItemId"].ToString();
                    dataGridView1[2, rw].Value = dt.Rows[i]["IM_ItemCode"].ToString();
                    dataGridView1[3, rw].Value = dt.Rows[i]["IM_ItemName"].ToString();
                    // Holds the item's comma-separated image file names, which btnCopyImage_Click
                    // splits and copies.
                    dataGridView1["ImageName", rw].Value = dt.Rows[i]["IM_ImagesName"].ToString();
                    dataGridView1[4, rw].Value = dt.Rows[i]["GrpName"].ToString();
                    dataGridView1[7, rw].Value = OpQty;
                    dataGridView1[8, rw].Value = DrQty;
                    TotalDebit = TotalDebit + DrQty;
                    dataGridView1[9, rw].Value = CrQty;
                    TotalCredit = TotalCredit + CrQty;

                    dataGridView1[4, rw].Value = dt.Rows[i]["GrpName"].ToString();
                    dataGridView1[10, rw].Value = Math.Round(total, 2);
                    double Rate = 0;
                    Rate = Convert.ToDouble(dt.Rows[i]["IM_PRate1"].ToString());
                    dataGridView1[11, rw].Value = Rate;
                    // The stock value is the rounded closing quantity times the first purchase
                    // rate, stored as text. For example, closing 12.5 at rate 40 gives "500".
                    dataGridView1[13, rw].Value = (total * Rate).ToString();

                    rw++;
                }

                int rowno = 0;
                rowno = dataGridView1.Rows.Count;
                TotalCredit = Math.Round(TotalCredit, 2);
                TotalDebit = Math.Round(TotalDebit, 2);

                // Rows.Count includes the trailing new row, so rowno - 1 is that row and becomes
                // the totals row. Only the inward and outward columns are totalled. With no items,
                // it is row 0.
                dataGridView1[4, rowno - 1].Value = "Total";
                dataGridView1[8, rowno - 1].Value = TotalDebit;
                dataGridView1[9, rowno - 1].Value = TotalCredit;

                // The details filter must run after the totals row is written. The last row is
                // then coloured as the totals row.
                FillGv_Details();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing raises FormClosed, which resets the shared selections and the form
                // reference.
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Called with this machine's MacId before the new rows are saved. The report
                // viewer later gets the same MacId as its first parameter.
                int k = ObjLedgerDL.Delete_rpt_itemledgerList(Program.oGlobal.MacId);
                List<ABM6_Reports.Defination.RptItemLedger> Lstobj_rpt_itemledger = new List<ABM6_Reports.Defination.RptItemLedger>();
                int m_Rowcount = dataGridView1.Rows.Count;
                // Skips the trailing totals row, and rows hidden by FillGv_Details are not
                // printed.
                for (int c = 0; c < m_Rowcount - 1; c++)
                {
                    if (dataGridView1.Rows[c].Visible == true)
                    {
                        ABM6_Reports.Defination.RptItemLedger objrpt_itemledger = new ABM6_Reports.Defination.RptItemLedger();

                        // The period caption is the same for every row. Month-wise with Month "0"
                        // prints the year label; other month-wise selections print the month name.
                        if (amPeriod.Period == "MONTHWISE" && amPeriod.Month.ToString() == "0")
                        {
                            objrpt_itemledger.FromDate__L_FromDate = "Year :  ";
                            objrpt_itemledger.Month__L_Month = DateTime.Now.Year.ToString();
                            objrpt_itemledger.Extra3__L_Extra3 = objrpt_itemledger.FromDate__L_FromDate + Program.CurrentYear.ToString();
                        }
                        else
                        {
                            objrpt_itemledger.FromDate__L_FromDate = "Month :";
                            objrpt_itemledger.Month__L_Month = amPeriod.MonthName.ToString();

                            objrpt_itemledger.Extra3__L_Extra3 = objrpt_itemledger.FromDate__L_FromDate + objrpt_itemledger.Month__L_Month;
                        }

                        // Date-wise replaces the caption with the from and to dates in the current
                        // culture's short date format.
                        if (amPeriod.Period == "DATEWISE")
                        {
                            objrpt_itemledger.Year__L_Year = "From :";
                            objrpt_itemledger.Month__L_Month = "-  To :";
                            objrpt_itemledger.FromDate__L_FromDate = amPeriod.FromDate.ToShortDateString();
                            objrpt_itemledger.Todate__L_Todate = amPeriod.ToDate.ToShortDateString();
                            objrpt_itemledger.Extra3__L_Extra3 = objrpt_itemledger.Year__L_Year + objrpt_itemledger.Month__L_Month + objrpt_itemledger.FromDate__L_FromDate + "- " + objrpt_itemledger.Todate__L_Todate;
                        }

                        objrpt_itemledger.MacId__L_MacId = Program.oGlobal.MacId;

                        // Uses the grid row index plus one, so hidden rows leave gaps in the ids.
                        objrpt_itemledger.Id__L_Id = c + 1;


                        if (dataGridView1[1, c].Value != null)
                        {
                            objrpt_itemledger.AccId__L_AccId = Convert.ToInt64(dataGridView1[1, c].Value.ToString());
                        }

                        if (dataGridView1[2, c].Value != null)
                        {
                            // The item name field takes grid column 2, the item code.
                            objrpt_itemledger.ItemName__L_ItemName = dataGridView1[2, c].Value.ToString();
                        }

                        if (dataGridView1[4, c].Value != null)
                        {
                            objrpt_itemledger.GroupName__L_GroupName = dataGridView1[4, c].Value.ToString();
                        }

                        // The report fields take the grid columns in this order: opening (7),
                        // inward (8), outward (9), closing (10), value (13) and rate (11).
                        if (dataGridView1[7, c].Value != null)
                        {
                            objrpt_itemledger.ClosingDrQty__L_ClosingDrQty = Convert.ToDouble(dataGridView1[7, c].Value.ToString());
                        }
                        if (dataGridView1[8, c].Value != null)
                        {
                            objrpt_itemledger.InwordQty__L_InwordQty = Convert.ToDouble(dataGridView1[8, c].Value.ToString());
                        }
                        if (dataGridView1[9, c].Value != null)
                        {
                            objrpt_itemledger.OutwordQty__L_OutwordQty = Convert.ToDouble(dataGridView1[9, c].Value.ToString());
                        }
                        if (dataGridView1[10, c].Value != null)
                        {
                            objrpt_itemledger.ClosingCrQty__L_ClosingCrQty = Convert.ToDouble(dataGridView1[10, c].Value.ToString());
                        }

                        if (dataGridView1[13, c].Value != null)
                        {
                            objrpt_itemledger.BalQty__L_BalQty =dataGridView1[13, c].Value.ToString();
                        }
                        if (dataGridView1[13, c].Value != null)
                        {
                            objrpt_itemledger.BalQty__L_BalQty = dataGridView1[13, c].Value.ToString();
                        }
                        if (dataGridView1[11, c].Value != null)
                        {
                            objrpt_itemledger.GrandTotal__L_GrandTotal = Convert.ToDouble(dataGridView1[11, c].Value.ToString());
                        }
                        objrpt_itemledger.Extra2__L_Extra2 = "Y";
                       
                        Lstobj_rpt_itemledger.Add(objrpt_itemledger);
                    }
                }

                // The rows must be saved before the viewer opens, because the viewer reads them
                // back by MacId.
                ObjLedgerDL.SaveIntoRptItemLedger(Lstobj_rpt_itemledger);
                string ReportName = "";
                ReportName = "StockSummry.rpt";



                ABM_6.Reports.Master.rptViewerCustomer objRptVwr = new ABM_6.Reports.Master.rptViewerCustomer();
                objRptVwr.ReportName = ReportName.ToString();
                objRptVwr.ReportPath = Program.oGlobal.RptPath;
                objRptVwr.ParameterFieldCount = 3;
                objRptVwr.item[0] = Program.oGlobal.MacId.ToString();

                objRptVwr.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmStockSummry_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Escape (27) only re-assigns CancelButton. Enter (13) reruns FillGV with the
                // current filters.
                if (e.KeyChar == (char)27)
                {
                    CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)13)
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmStockSummry_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                CancelButton = btnCancel;
                // Activated runs every time the form regains activation, for example after the
                // ledger window it opens. Each time, the group, sign and godown combos are
                // refilled and go back to their first entries, and the period is reset below.
                Fill_ComboItemGrp();
                Fill_ComboQtySign();
                Fill_ComboGodown();

                // The context menu strip belongs to the program's global object. It is cleared and
                // refilled so that its Show Ledger and Print items call this form's handlers while
                // the form is active.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, btnShowLedger_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // The company INI "StockSummry" section sets the default period. Period "M" means
                // the company year, month-wise. Any other value means a date range ending today,
                // with PeriodDays as its length; int.Parse throws on non-numeric text, and the
                // catch below reports it.
                string m_Period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "Period", "M");
                Int32 PeroidDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "PeriodDays", "7"));

                if (m_Period == "M")
                {
                    // Uses the program's year bounds and selects month-wise with all months.
                    amPeriod.FromDate = Program.FromDate;
                    amPeriod.ToDate = Program.ToDate;
                    amPeriod.Period = "DATEWISE";
                    amPeriod.Period = "MONTHWISE";
                    amPeriod.Month = "-------All-------";
                }
                else
                {
                    amPeriod.Period = "DATEWISE";
                    string m = DateTime.Now.Month.ToString();
                    string n = DateTime.Now.Year.ToString();
                    int d = DateTime.Now.Day;
                    string fromdate;

                    // The range stays within the current month. For example, with PeriodDays 7,
                    // today being the 20th gives the 13th as the start, while today being the 5th
                    // gives the 1st.
                    if (d > PeroidDays)
                    {
                        // The date is built as day/month/year text and read back with that exact
                        // format, whatever the current culture.
                        fromdate = (d - PeroidDays) + "/" + m + "/" + n;
                    }
                    else
                    {
                        fromdate = "01/" + m + "/" + n;
                    }
                    amPeriod.FromDate = DateTime.ParseExact(fromdate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    amPeriod.ToDate = DateTime.Now;
                }

                // Setting Checked to true raises CheckedChanged only when the box was unchecked.
                // That first change sets the filter to "> 0" and loads the grid.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "StockAtOffice", "F") == "T")
                {
                    chkStockAtOffice.Checked = true;
                    chkStockAtOffice.Visible = true;
                }
                else
                {
                    chkStockAtOffice.Visible = false;
                }

                // When CopyImage is "T", the folder picker, path box and copy button are shown,
                // and the last path chosen in pbOpen_Click is restored from the application INI.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "CopyImage", "F") == "T")
                {
                    txtBackupLoc.Visible = true;
                    pbOpen.Visible = true;
                    btnCopyImage.Visible = true;
                    txtBackupLoc.Text = INIAccess.INIRead(Program.oGlobal.WeldanoIni, "Temp", "LastTempImagePath", "");

                }
                else
                {
                    txtBackupLoc.Visible = false;
                    pbOpen.Visible = false;
                    btnCopyImage.Visible = false;
                }
                amPeriod.Focus();

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_ShowList()
        {
            try
            {
                // Places the item list relative to the results group box.
                alstItem.X_Axis = gbWork1.Location.X + 300;
                alstItem.Y_Axis = gbWork1.Location.Y + 100;

                // Passes the selected group id, 0 for All, so the item list matches the group
                // FillGV uses.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // Choosing an item reloads the grid straight away with the current filters.
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Only shows or hides rows that are already filled; no data is reloaded.
                FillGv_Details();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGv_Details()
        {
            try
            {
                // rw excludes the trailing totals row, which always stays visible.
                Int32 rw = dataGridView1.Rows.Count - 1;
                // With Details unchecked, rows whose closing quantity (column 10) is zero are
                // hidden and the visible rows are renumbered. For example, closings of 5, 0 and 3
                // give serials 1, hidden and 2.
                if (chkSelectAll.Checked == false)
                {
                    double _Closing_Qty;

                    Int32 _Sno = 0;
                    for (Int32 i = 0; i < rw; i++)
                    {
                        _Closing_Qty = Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                        if (_Closing_Qty != 0)
                        {
                            _Sno = _Sno + 1;
                            dataGridView1[0, i].Value = _Sno;
                            dataGridView1.Rows[i].Visible = true;
                        }
                        else
                        {
                            dataGridView1.Rows[i].Visible = false;
                        }
                    }
                }
                else
                {
                    // With Details checked, every item row is shown and numbered by its position.
                    for (Int32 i = 0; i < rw; i++)
                    {
                        dataGridView1[0, i].Value = i + 1;
                        dataGridView1.Rows[i].Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The prompt text is not searched for. Empty text still goes to the search before
                // the prompt is put back.
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkStockAtOffice_CheckedChanged(object sender, EventArgs e)
        {
            if (chkStockAtOffice.Checked == true)
            {
                // Stock at Office filters to items with a closing quantity above zero.
                CmbQtySign.Text = ">";
                txtQty.Text = "0";
            }
            else
            {
                // Clearing the quantity turns the quantity filter off (m_Qty -1). The sign is left
                // as it is.
                txtQty.Text = "";
            }
            FillGV();
        }

        private void frmStockSummry_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the program-wide selected ids so other forms do not pick up a selection made
            // while this form was open.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A form closed after Show is disposed, so the shared reference gets a fresh instance
            // for the next time it is opened.
            Program.frmZStockSummory = new frmStockSummry();
        }

        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            int rowNo = dataGridView1.CurrentRow.Index;
           
            // The totals row and the new row have no item id in column 1, so choosing them does
            // nothing.
            if (dataGridView1[1, rowNo].Value == null || dataGridView1[1, rowNo].Value.ToString() == "")
            {

            }
            else
            {
                ABM_6.Reports.Ledger.frmItemLedgerReport1 zledg = new ABM_6.Reports.Ledger.frmItemLedgerReport1();
                // The ledger opens for the item id in column 1 and the item name in column 3, as a
                // child of the same MDI parent.
                zledg.AccountId = Convert.ToInt32(dataGridView1[1, rowNo].Value.ToString());
                zledg.AccuntName = dataGridView1[3, rowNo].Value.ToString();
                zledg.MdiParent = this.MdiParent;
                zledg.Show();
            }
        }

        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // rw excludes the trailing totals row from the id list.
                Int32 rw = dataGridView1.Rows.Count - 1;
                int i = 0;
                string Ids = "";
                DateTime selfromDate = amPeriod.FromDate;
                DateTime seltoDate = amPeriod.ToDate;

                DateTime selfromDate1 = amPeriod.ToDate;
                string Currentyr = Program.CurrentYear.ToString();
                // The report's start date is April 1 of the year given by the first four
                // characters of CurrentYear, not the period's from-date. Both dates are sent as
                // yyyy-MM-dd text with the single quotes as part of the value.
                Currentyr = Currentyr.Substring(0, 4);
                string fromDate = Currentyr + "-04-01";
                string ToDate = selfromDate1.ToString("yyyy-MM-dd");
                fromDate = "'" + fromDate + "'";
                ToDate = "'" + ToDate + "'";
                // Collects the item ids of visible rows into a comma-separated list, for example
                // "12,15,30,", whose trailing comma is removed below.
                for (Int32 j = 0; j < rw; j++)
                {
                    Int64 Id = 0;
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        Id = Int64.Parse(dataGridView1[1, j].Value.ToString());
                        Ids = Ids + Id + ",";
                        i++;
                    }
                }
                // With no visible item rows there is nothing to print, so the handler warns and
                // returns before the substring that would fail on an empty list.
                if (i == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Ids = Ids.Substring(0, Ids.Length - 1);
                string Header = "Y";
                ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();
                rpt.ReportName = "rptStockSummary.rpt";
                rpt.ReportPath = Program.oGlobal.RptPath;
                // The printed caption uses the period control's own from and to dates in the
                // current culture's short date format.
                string DateHeader = "From :  " + selfromDate.ToShortDateString() + "   To :  " + seltoDate.ToShortDateString();

                List<AmisysItem> myItems = new List<AmisysItem>();
                // The report parameters are passed by these names.
                myItems.Add(new AmisysItem("HeaderVisible", 0, Header, 0));
                myItems.Add(new AmisysItem("StrIds", 0, Ids, 0));
                myItems.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                myItems.Add(new AmisysItem("FromDate", 0, fromDate, 0));
                myItems.Add(new AmisysItem("Todate", 0, ToDate, 0));
                myItems.Add(new AmisysItem("Header", 0, DateHeader, 0));
                rpt.ParameterList = myItems;
                rpt.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Typing a quantity does not reload the grid. It is read on the next FillGV.
        /// </summary>
        private void txtQty_TextChanged(object sender, EventArgs e)
        {

        }

        private void pbOpen_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog open = new FolderBrowserDialog();

            if (open.ShowDialog() == DialogResult.OK)
            {
                // A trailing backslash is added so that btnCopyImage_Click can append file names
                // directly.
                txtBackupLoc.Text = open.SelectedPath + "\\";
                // Saved in the application INI, where Activated reads it back when CopyImage is
                // enabled.
                INIAccess.INIWrite(Program.oGlobal.WeldanoIni, "Temp", "LastTempImagePath", txtBackupLoc.Text);
            }
        }

        private void btnCopyImage_Click(object sender, EventArgs e)
        {
            try
            {
                // Only an empty path is rejected here. A path that does not exist makes File.Copy
                // throw, and the catch below reports it.
                if (txtBackupLoc.Text.Length == 0)
                {
                    MessageBox.Show("Select Path ");
                    pbOpen.Focus();
                    return;
                }

                string sourceFile = "";
                string destFile = "";

                for (int c = 0; c < dataGridView1.Rows.Count - 1; c++)
                {
                    if (dataGridView1.Rows[c].Visible == true)
                    {
                        string Id = dataGridView1[1, c].Value.ToString();
                        string ImagesName = dataGridView1["ImageName", c].Value.ToString();
                        // Images are read from the item images path plus the company code, or from
                        // the item images path alone when SaveMessgeItemFlag is "Y". The files are
                        // expected in its "Item" subfolder.
                        string SourceFile = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode;
                        if (Program.oGlobal.SaveMessgeItemFlag == "Y")
                        {
                            SourceFile = Program.oGlobal.ItemImagesPath; 
                        }
                        // The appended comma lets the loop take every name, including the last.
                        // For example, "a.jpg,b.jpg" becomes "a.jpg,b.jpg,", giving a.jpg and then
                        // b.jpg. An empty image name gives one empty file name, whose source path
                        // is the folder itself, which File.Exists rejects.
                        ImagesName = ImagesName + ",";

                        while (ImagesName.Contains(","))
                        {
                            int pos1 = ImagesName.IndexOf(",");
                            string FileName = ImagesName.Substring(0, pos1);
                            sourceFile = SourceFile + @"\Item\" + FileName;
                            destFile = txtBackupLoc.Text + FileName;
                            // Missing source files are skipped silently. Existing destination
                            // files are overwritten.
                            if (System.IO.File.Exists(sourceFile))
                            {
                                System.IO.File.Copy(sourceFile, destFile, true);
                            }
                            ImagesName = ImagesName.Substring(pos1 + 1);
                        }
                    }
                }
                // Shown once at the end, however many files were actually copied.
                MessageBox.Show("Done");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name
                     + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        void txtSize_KeyDown(object sender, KeyEventArgs e)
        {

            // Any key pressed in the size box opens the size list dialog.
            AmisysItem SelItem = new AmisysItem();
            frmList searchlist = new frmList();
            searchlist.strKeyCode = "Size";
            searchlist.intKeyNo = 24;
            // The letter keys A to Z (key values 65 to 90) pre-fill the list's search text with
            // the key's name.
            if ((e.KeyValue >= 65 && e.KeyValue <= 90))
            {
                searchlist.InputText = e.KeyCode.ToString();
            }
            List<ABM6_Item.Keyword> LstCategory = new List<ABM6_Item.Keyword>();
            // The list entries come from the keyword list for key number 24, each pairing a
            // keyword text with its group number.
            LstCategory = Program.ObjKeywordDL.FillList(24);
            List<AmisysItem> myItems = new List<AmisysItem>();
            for (int i = 0; i < LstCategory.Count; i++)
            {
                myItems.Add(new AmisysItem(LstCategory[i].KeyValue__Z_KeyValue, LstCategory[i].GrpNo__Z_GrpNo));
            }
            searchlist.Myitems = myItems;
            searchlist.X_Axis = txtSize.Location.X + 130;
            searchlist.Y_Axis = txtSize.Location.Y;
            searchlist.W_Width = 320;
            searchlist.H_Height = 350;

            // Enter opens the list in Enter mode, and every other key opens it in the normal mode.
            if (e.KeyCode == Keys.Return)
            searchlist.EnterKeyPressed = true;
            else
            searchlist.EnterKeyPressed = false;

            searchlist.ShowDialog();
            SelItem = searchlist.SelItem;
            // After the dialog closes, the box takes the selected entry's text, and a Tab
            // keystroke moves focus on to the next control.
            txtSize.Text = SelItem.Text;
            SendKeys.Send("{TAB}");

        }

        /// <summary>
        /// Choosing a godown does not reload the grid. FillGV reads the godown text on its next
        /// run.
        /// </summary>
        private void cmbGoDown_SelectedIndexChanged(object sender, EventArgs e)
        {

        }


    }
}
