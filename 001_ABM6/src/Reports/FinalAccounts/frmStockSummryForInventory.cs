/*
 * Builds a stock summary grid for a chosen period and shows or prints it. The filters are the
 * period, item group, sales company, item, roll number, category and a closing-quantity test.
 * FillGV sends the filters to Program.ObjItemDL, which fills a DataTable. It then works out
 * opening, in, out and closing quantity and stock value for each item, appends a total row, and
 * calls FillGv_Details to hide rows with no movement. Print_StockSummary runs the same query with
 * its last argument set to true and passes the returned SQL text to the report viewer. The
 * Activated handler rebuilds the columns and refills the combos. Changes to the company, item or
 * category each rerun FillGV.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;
using ClassLibrary1;
using ABM_6.Reports.Master;
using System.Reflection;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmStockSummryForInventory : Form
    {
        /// <summary>
        /// Holds the text of the most recent caught error; every catch block in the form overwrites
        /// it, then shows it and writes it to the exception log.
        /// </summary>
        private string LogMessage = "";
        public frmStockSummryForInventory()
        {
            InitializeComponent();
        }
        #region Common_Function
        /// <summary>
        /// Applies the theme once the form loads and makes btnCancel the CancelButton, so pressing
        /// Escape runs btnCancel_Click and closes the form; start and end are written to the form
        /// log.
        /// </summary>
        private void frmStockSummryForInventory_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                this.KeyPreview = true;

                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = this.btnCancel;

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empties the grid of rows and columns, then has AmiGridView lay out the "StockSummry"
        /// column set; FillGV and FillGv_Details address cells by column index, so those indexes
        /// must line up with the columns set up here.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("StockSummry", ref dataGridView1);
                this.dataGridView1.RowHeadersVisible = false;
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills cmbGroup with an "All" entry whose value is 0, followed by one entry per item
        /// group, carrying the group name and id.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                this.cmbGroup.Items.Clear();
                List<ItemGroup> Myitems = new List<ItemGroup>();
                Myitems = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Add(new AmisysItem("-------   All   -------", 0));

                if (Myitems.Count > 0)
                {
                    for (int i = 0; i < Myitems.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(Myitems[i].Name__IM_ItemName.ToString(), Myitems[i].Id__IM_ItemId));
                    }
                    // Selecting index 1 makes the first real group, not "All", the starting
                    // filter; this branch runs only when at least one group came back.
                    if (cmbGroup.Items.Count >= 2)
                    {
                        cmbGroup.Text = cmbGroup.Items[1].ToString();
                    }
                    else
                    {
                        cmbGroup.Text = (cmbGroup.Items[1].ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the comparison combo. FillGV compares CmbQtySign.Text with these exact strings, so
        /// renaming an entry here disables that comparison there.
        /// </summary>
        public void Fill_ComboQtySign() // For Combo
        {
            try
            {
                this.CmbQtySign.Items.Clear();
                CmbQtySign.Items.Add(new AmisysItem("=", 0));
                CmbQtySign.Items.Add(new AmisysItem(">", 1));
                CmbQtySign.Items.Add(new AmisysItem(">=", 2));
                CmbQtySign.Items.Add(new AmisysItem("<", 3));
                CmbQtySign.Items.Add(new AmisysItem("<=", 4));
                // Starts on "=", which only has an effect once a quantity is typed into txtQty.
                CmbQtySign.Text = CmbQtySign.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        /// <summary>
        /// Reruns the stock query for the current filters and rebuilds the grid row by row; k
        /// counts the grid rows written, while j walks every row of the DataTable, so the two
        /// differ once the quantity test skips items.
        /// </summary>
        public void FillGV()
        {
            try
            {
                // Running totals for the footer row; salesRateSum is accumulated, but the total
                // row shows 0 in the rate column.
                double totalSum = 0, salesRateSum = 0, ClstockSum = 0, stockValueSum = 0, stockQty = 0, totalOutQty = 0, totalInQty = 0;
                long grpId = 0; string salesCompany = "", rollNo = "", category = "";
                int k = 0;
                DateTime FromDate = this.amPeriod.FromDate;
                DateTime ToDate = this.amPeriod.ToDate;

                // An empty Qty box is recorded as -1, meaning "no quantity test"; a typed -1 is
                // treated the same way. Text that is not a number throws, and the catch below
                // shows the message, so no rows are rebuilt.
                if (txtQty.Text != "")
                {
                    stockQty = Convert.ToDouble(txtQty.Text.ToString());
                }
                else
                {
                    stockQty = -1;
                }

                // The "All" entry carries value 0, so grpId stays 0 both when "All" is chosen and
                // when the combo is empty.
                if (cmbGroup.Text != "")
                {
                    grpId = Convert.ToInt64(((AmisysItem)cmbGroup.SelectedItem).Value.ToString());
                }

                // For a specific company, the filter string is the entry's Value and Value2 joined
                // with a comma; "---All---" leaves it empty.
                if (cmbsales.Text != "---All---")
                {
                    salesCompany = ((AmisysItem)cmbsales.SelectedItem).Value.ToString() + "," + ((AmisysItem)cmbsales.SelectedItem).Value2.ToString();
                }

                rollNo = txtRollNo.Text;
                category = txtCategory.Text;

                DataTable dt = new DataTable();
                // The DataTable comes back through the ref argument; the returned SQL string is
                // used only by Print_StockSummary, which makes the same call with true as the last
                // argument.
                string strSQL = Program.ObjItemDL.ReadAllItemNew_Inventory_240217(alstItem.SelText.ToString(), "I", grpId, salesCompany, rollNo, FromDate, ToDate, category, ref dt, false);
                // Clearing leaves only the grid's new-row placeholder, which the total-row code
                // below relies on.
                dataGridView1.Rows.Clear();

                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    // ClStock = OP + InQty - OutQty
                    long itemId = Int64.Parse(dt.Rows[j]["IM_ItemId"].ToString());

                    double OP = 0;   //OP
                    double opOutQty = 0;
                    double opInQty = 0;
                    double InQty = 0;  //In 
                    double OutQty = 0; // Out
                    double ClStock = 0;//OP + In - Out
                    double SRate = 0;// purchase rate
                    double stockValue = 0; // ClStock * rate

                    // A missing or blank opening balance counts as 0, as do the other quantity
                    // columns that follow.
                    if (dt.Rows[j]["IB_Opening"].ToString() != "" && dt.Rows[j]["IB_Opening"] != null)
                    {
                        OP = Convert.ToDouble(dt.Rows[j]["IB_Opening"]);
                    }

                    if (dt.Rows[j]["opInQty"] != null && dt.Rows[j]["opInQty"].ToString() != "")
                    {
                        opInQty = Convert.ToDouble(dt.Rows[j]["opInQty"].ToString());
                    }

                    if (dt.Rows[j]["opOutQty"] != null && dt.Rows[j]["opOutQty"].ToString() != "")
                    {
                        opOutQty = Convert.ToDouble(dt.Rows[j]["opOutQty"].ToString());
                    }
                    // The opening for the period is the stored opening plus earlier ins minus
                    // earlier outs, e.g. 10 + 5 − 3 = 12.
                    OP = OP + opInQty - opOutQty;
                    OP = Math.Round(OP, 2);

                    if (dt.Rows[j]["InQty"] != null && dt.Rows[j]["InQty"].ToString() != "")
                    {
                        InQty = Convert.ToDouble(dt.Rows[j]["InQty"].ToString());
                    }

                    if (dt.Rows[j]["OutQty"] != null && dt.Rows[j]["OutQty"].ToString() != "")
                    {
                        OutQty = Convert.ToDouble(dt.Rows[j]["OutQty"].ToString());
                    }

                    InQty = Math.Round(InQty, 2);
                    OutQty = Math.Round(OutQty, 2);

                    // Each quantity is rounded to two places before and after the sum; with an
                    // opening of 12, In 4 and Out 6, the closing stock is 12 + 4 − 6 = 10.
                    ClStock = (OP) + (InQty) - (OutQty);
                    ClStock = Math.Round(ClStock, 2);

                    // The quantity test skips an item before any grid row is added, so skipped
                    // items never reach the grid or the totals. For example, with ">" and 10, a
                    // closing stock of 10 is skipped and 10.5 is kept.
                    if (stockQty != -1)
                    {
                        if (CmbQtySign.Text == "=")
                        {
                            if (ClStock != stockQty) continue;
                        }
                        else if (CmbQtySign.Text == ">")
                        {
                            if (ClStock <= stockQty) continue;
                        }
                        else if (CmbQtySign.Text == ">=")
                        {
                            // Skips only values below the entered quantity, so a closing stock
                            // equal to it stays in the grid.
                            if (ClStock < stockQty && ClStock != stockQty) continue;
                        }
                        else if (CmbQtySign.Text == "<")
                        {
                            if (ClStock >= stockQty) continue;
                        }
                        else if (CmbQtySign.Text == "<=")
                        {
                            if (ClStock > stockQty && ClStock != stockQty) continue;
                        }
                    }

                    // Rows.Add inserts above the placeholder row, so the new row takes index k.
                    dataGridView1.Rows.Add();

                    dataGridView1[0, k].Value = k + 1;
                    dataGridView1[1, k].Value = dt.Rows[j]["IM_ItemId"].ToString(); // Item Id
                    dataGridView1[2, k].Value = dt.Rows[j]["IM_ItemCode"].ToString(); // Item Code
                    dataGridView1[3, k].Value = dt.Rows[j]["IM_ItemName"].ToString(); // Item Name
                    dataGridView1[4, k].Value = dt.Rows[j]["GrpName"].ToString(); // Group Name

                    // Column 5 is filled only when a single company is chosen; columns 6 and 12
                    // are never written here.
                    if (cmbsales.Text != "---All---")
                    {
                        dataGridView1[5, k].Value = cmbsales.Text;  //Sales Company
                    }

                    dataGridView1[7, k].Value = OP;     // OP     
                    totalSum = totalSum + OP;

                    dataGridView1[8, k].Value = InQty;  //In
                    totalInQty = totalInQty + InQty;
                    dataGridView1[9, k].Value = OutQty; // Out
                    totalOutQty = totalOutQty + OutQty;
                    dataGridView1[10, k].Value = ClStock;
                    ClstockSum = ClstockSum + ClStock;


                    // With no purchase rate the rate cell stays empty and SRate stays 0, so the
                    // stock value for that item comes out as 0.
                    if (dt.Rows[j]["IM_PRate1"] != null && dt.Rows[j]["IM_PRate1"].ToString() != "")
                    {
                        SRate = Convert.ToDouble(dt.Rows[j]["IM_PRate1"].ToString());
                        dataGridView1[11, k].Value = Math.Round(SRate, 2);
                        salesRateSum = salesRateSum + SRate;
                    }



                    // Stock value is the unrounded rate times the closing stock, e.g. 10 × 2.5 =
                    // 25, and the unrounded value is added to the total.
                    stockValue = ClStock * SRate;
                    dataGridView1[13, k].Value = Math.Round(stockValue, 2);
                    stockValueSum = stockValueSum + stockValue;
                    k = k + 1;
                }

                // After the loop, Rows.Count is k + 1, so n − 1 is the placeholder row below the
                // last item.
                int n = dataGridView1.Rows.Count;
                // For Total 

                totalOutQty = Math.Round(totalOutQty, 2);
                totalInQty = Math.Round(totalInQty, 2);

                // Writes the totals into that last row; with no matching items it is the only row,
                // and every total is 0.
                dataGridView1[4, n - 1].Value = "Total";
                dataGridView1[7, n - 1].Value = Math.Round(totalSum, 2);
                dataGridView1[8, n - 1].Value = Math.Round(totalInQty, 2);
                dataGridView1[9, n - 1].Value = Math.Round(totalOutQty, 2);

                dataGridView1[10, n - 1].Value = Math.Round(ClstockSum, 2);
                dataGridView1[11, n - 1].Value = 0;
                dataGridView1[13, n - 1].Value = Math.Round(stockValueSum, 2);

                // Applies the Details checkbox to the rebuilt rows; the total row is left visible.
                FillGv_Details();

                // Colours the last row, which is the total row, so it stands out from the item
                // rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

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
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reruns the report with the current filter values.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the stock summary as a report with the same filters as FillGV, except the quantity
        /// test, which this method does not read.
        /// </summary>
        public void Print_StockSummary()
        {
            try
            {
                DateTime FromDate = this.amPeriod.FromDate;
                DateTime ToDate = this.amPeriod.ToDate;

                long grpId = 0;
                string salesCompany = "";
                string rollNo = "";
                string category = "";

                if (cmbGroup.Text != "")
                {
                    grpId = Convert.ToInt64(((AmisysItem)cmbGroup.SelectedItem).Value.ToString());
                }
                if (cmbsales.Text != "---All---")
                {
                    salesCompany = ((AmisysItem)cmbsales.SelectedItem).Value.ToString() + "," + ((AmisysItem)cmbsales.SelectedItem).Value2.ToString();
                }
                rollNo = txtRollNo.Text;
                category = txtCategory.Text;

                DataTable dt = new DataTable();

                // The returned SQL text, not the DataTable, is what the report receives, through
                // the "Strsql" parameter.
                string strSQL = Program.ObjItemDL.ReadAllItemNew_Inventory_240217(alstItem.SelText.ToString(), "I", grpId, salesCompany, rollNo, FromDate, ToDate, category, ref dt, true);

                string fileName = "rptStockSummaryInventry.rpt";

                string sHeaderVisible = "Y";
                string sQuery = strSQL;
                // The header is built from the period as short dates, e.g. "From :  <from date>
                // To :  <to date>".
                string sHeader = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                ABM_6.Reports.Master.rptViewer frmR = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> ParameterList = new List<AmisysItem>();

                frmR.ReportName = fileName;
                frmR.ReportPath = Program.oGlobal.RptPath;
                // The report viewer reads these parameters by name, so the names must match those
                // it expects.
                ParameterList.Add(new AmisysItem("Strsql", 0, sQuery, 0));
                ParameterList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParameterList.Add(new AmisysItem("Header", 0, sHeader, 0));
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, sHeaderVisible, 0));
                frmR.ParameterList = ParameterList;
                frmR.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                Print_StockSummary();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview lets the form see keys before the focused control, so Enter anywhere on the
        /// form reruns FillGV.
        /// </summary>
        private void frmStockSummryForInventory_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)Keys.Enter)
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Activated fires each time the form regains focus, not only on the first showing. The
        /// grid, period and combos are therefore reset whenever the user comes back to this form,
        /// including after a dialog or the report viewer closes.
        /// </summary>
        private void frmStockSummryForInventory_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AddColumn();

                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = this.btnCancel;

                AmiTheme.ClearFormControls(this);

                // The period is reset to a single-day range ending today.
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = DateTime.Now;
                amPeriod.ToDate = DateTime.Now;

                // Setting cmbsales to its first entry raises SelectedIndexChanged, which runs
                // FillGV before the group and sign combos below are refilled.
                fill_comboSales();
                this.Fill_ComboItemGrp();
                this.Fill_ComboQtySign();

                // The shared context menu is emptied and given a single Print entry, then attached
                // to this grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnPrint_Click));

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                amPeriod.Focus();

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        private void amPeriod_PeriodChanged()
        {

        }







        /// <summary>
        /// Runs before the item list opens and gives it its screen position, the selected group
        /// number, the company object and the search mode. The search mode is read from the company
        /// INI file, with "false" when the key is absent.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 300;
                alstItem.Y_Axis = gbWork.Location.Y + 100;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking an item reruns the report so the grid matches the new selection.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggling Details only changes which rows are visible; the data is not queried again.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                FillGv_Details();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When Details is unchecked, item rows whose In (column 8) and Out (column 9) are both
        /// zero are hidden, so only items that moved in the period stay visible. When it is
        /// checked, every row is shown again.
        /// </summary>
        public void FillGv_Details()
        {
            try
            {
                // Count minus 1 leaves out the last row, the new-row placeholder the grid keeps
                // while AllowUserToAddRows is on, which FillGV fills as the total row. That row
                // is never hidden here.
                int n = dataGridView1.Rows.Count - 1;
                if (chkSelectAll.Checked == false)
                {
                    for (int iRow = 0; iRow < n; iRow++)
                    {
                        // Parses each cell's text, so these columns must hold numbers in every
                        // item row, as FillGV always writes them.
                        double purchase = Convert.ToDouble(dataGridView1[8, iRow].Value.ToString());
                        double sales = Convert.ToDouble(dataGridView1[9, iRow].Value.ToString());

                        if (purchase != 0 || sales != 0)
                        {
                            dataGridView1.Rows[iRow].Visible = true;
                        }
                        else
                        {
                            dataGridView1.Rows[iRow].Visible = false;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < n; i++)
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// On leaving the search box, the grid is searched for its text unless the box still holds
        /// the placeholder. An empty box is refilled with the placeholder only after the search
        /// call.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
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
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the company combo with "---All---", followed by up to eight companies from the
        /// global settings. The "---All---" text must match the string FillGV and
        /// Print_StockSummary test for.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                this.cmbsales.Items.Clear();
                cmbsales.Items.Add(new AmisysItem("---All---", 0));

                // A company slot is listed only when both its sales id and its purchase id are
                // nonzero; each entry carries the name, the sales id and the purchase id.
                if (Program.oGlobal.SalesCompany1 != 0 && Program.oGlobal.PurchaseCompany1 != 0)
                {
                    cmbsales.Items.Add(new AmisysItem(Program.oGlobal.Company1, Program.oGlobal.SalesCompany1, "", (double)Program.oGlobal.PurchaseCompany1));
                }
                if (Program.oGlobal.SalesCompany2 != 0 && Program.oGlobal.PurchaseCompany2 != 0)
                {
                    cmbsales.Items.Add(new AmisysItem(Program.oGlobal.Company2, Program.oGlobal.SalesCompany2, "", (double)Program.oGlobal.PurchaseCompany2));
                }
                if (Program.oGlobal.SalesCompany3 != 0 && Program.oGlobal.PurchaseCompany3 != 0)
                {
                    cmbsales.Items.Add(new AmisysItem(Program.oGlobal.Company3, Program.oGlobal.SalesCompany3, "", (double)Program.oGlobal.PurchaseCompany3));
                }
                if (Program.oGlobal.SalesCompany4 != 0 && Program.oGlobal.PurchaseCompany4 != 0)
                {
                    cmbsales.Items.Add(new AmisysItem(Program.oGlobal.Company4, Program.oGlobal.SalesCompany4, "", (double)Program.oGlobal.PurchaseCompany4));
                }
                if (Program.oGlobal.SalesCompany5 != 0 && Program.oGlobal.PurchaseCompany5 != 0)
                {
                    cmbsales.Items.Add(new AmisysItem(Program.oGlobal.Company5, Program.oGlobal.SalesCompany5, "", (double)Program.oGlobal.PurchaseCompany5));
                }
                if (Program.oGlobal.SalesCompany6 != 0 && Program.oGlobal.PurchaseCompany6 != 0)
                {
                    cmbsales.Items.Add(new AmisysItem(Program.oGlobal.Company6, Program.oGlobal.SalesCompany6, "", (double)Program.oGlobal.PurchaseCompany6));
                }
                if (Program.oGlobal.SalesCompany7 != 0 && Program.oGlobal.PurchaseCompany7 != 0)
                {
                    cmbsales.Items.Add(new AmisysItem(Program.oGlobal.Company7, Program.oGlobal.SalesCompany7, "", (double)Program.oGlobal.PurchaseCompany7));
                }
                if (Program.oGlobal.SalesCompany8 != 0 && Program.oGlobal.PurchaseCompany8 != 0)
                {
                    cmbsales.Items.Add(new AmisysItem(Program.oGlobal.Company8, Program.oGlobal.SalesCompany8, "", (double)Program.oGlobal.PurchaseCompany8));
                }
                cmbsales.Text = cmbsales.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing a company reruns the report; this also fires when fill_comboSales selects its
        /// first entry.
        /// </summary>
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the category box opens a modal list of keyword group 25, and the
        /// picked entry's text replaces the box's text.
        /// </summary>
        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Customer = txtCategory.Text.ToString();
                AmisysItem GetSelectedItem;
                ABM_6.MDI.frmList frmL = new MDI.frmList();
                frmL.strKeyCode = "Category"; // KeyType 
                frmL.intKeyNo = 25;
                // Key values 65 to 90 are the letter keys A to Z; that letter is passed as the
                // list's starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmL.InputText = e.KeyCode.ToString();
                }



                List<Keyword> Key = new List<Keyword>();
                Key = Program.ObjKeywordDL.FillList(25);

                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int i = 0; i < Key.Count; i++)
                {
                    MyItems.Add(new AmisysItem(Key[i].KeyValue__Z_KeyValue, Key[i].GrpNo__Z_GrpNo));
                }
                frmL.Myitems = MyItems;

                frmL.X_Axis = (gbWork.Location.X) + 685;
                frmL.Y_Axis = (gbWork.Location.Y) - 32;
                frmL.W_Width = 320;
                frmL.H_Height = 350;
                // EnterKeyPressed tells the list whether it was opened by Enter rather than by a
                // typed key.
                if (e.KeyCode == Keys.Enter)
                    frmL.EnterKeyPressed = true;
                else
                    frmL.EnterKeyPressed = false;
                frmL.ShowDialog();
                GetSelectedItem = frmL.SelItem;
                frmL.Dispose();
                // Assigning the text raises TextChanged, which reruns FillGV with the new
                // category.
                txtCategory.Text = GetSelectedItem.Text;

                // Moves focus to the next control once a category has been picked.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reruns the report on every change to the category text, whether typed or set by the
        /// picker.
        /// </summary>
        private void txtCategory_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids.
        /// </summary>
        private void frmStockSummryForInventory_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A closed form cannot be shown again, so a fresh instance is stored for the next time
            // the menu opens this report.
            Program.frmZStockSummory = new frmStockSummryForInventory();
        }

    }
}
