/*
 * Shows a stock summary for each item, color, size and branch as of the period's end date, in a
 * grid that users can search, tick and print. On the first Activated run the form fills the group,
 * quantity-sign and print combos, reads period and quantity defaults from the company INI file and
 * calls FillGV; FilterFlag then changes from "F" to "T", and from then on any change to group,
 * item, color, size or branch refills the grid at once. FillGV reads rows through
 * Program.ObjItemDL, works out each row's closing quantity, drops rows that fail the quantity test
 * and writes a Total line into the grid's last row. Print, Print New and Barcode read the visible
 * rows back, by column index or name, and pass them to report viewers. They do this either by
 * saving report rows keyed by the machine id or by passing id lists and query fragments as
 * parameters.
 */
using System;
using System.Data;
using System.Globalization;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Reports.Defination;
using ClassLibrary1;
using Weldano;
using ABM_6.MDI;
using ABM6_Reports.DataLayer;
using ABM6_Item;
using ABM_6.Properties;
using ABM_6.Reports.Master;

namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmStockSummryColorSize : Form
    {
        /// <summary>
        /// Stays "F" until the first Activated setup has finished and then becomes "T". Every
        /// change handler checks for "T", so the events raised while the combos are being filled
        /// during setup cause no extra refills.
        /// </summary>
        public string FilterFlag = "F";
        /// <summary>
        /// Holds the text of the most recent caught error, built the same way in every catch block,
        /// then shown to the user and written to the exception log.
        /// </summary>
        private string LogMessage = "";
        /// <summary>
        /// Sum of the outward quantities of the rows FillGV keeps. It is reset at the start of each
        /// fill and rounded to two places before it goes into the Total row.
        /// </summary>
        double TotalCredit = 0;
        /// <summary>
        /// Sum of the inward quantities of the kept rows, reset and rounded the same way as
        /// TotalCredit.
        /// </summary>
        double TotalDebit = 0;
        /// <summary>
        /// Used only by btnPrint_Click to clear and then refill the report rows stored under this
        /// machine's MacId.
        /// </summary>
        LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);
        public frmStockSummryColorSize()
        {
            InitializeComponent();
        }
        #region LoadEvents
        /// <summary>
        /// Only applies the theme and the cancel button. All data setup happens in the Activated
        /// handler.
        /// </summary>
        private void frmStockSummryColorSize_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // With KeyPreview on, the form's KeyPress handler sees Enter before the focused
                // control does, so Enter refills the grid from any field.
                this.KeyPreview = true;
                AmiTheme2016.ApplyTheme(this);
                // Escape now clicks btnCancel, which closes the form.
                this.CancelButton = btnCancel;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// FillGV calls this before every fill, so the columns are rebuilt each time from the
        /// "StockSummry" layout in AmiGridView. The names that FillGV writes (ItemId, S_ColorIds,
        /// ClosingBal and the rest) must exist in that layout. The print methods also read fixed
        /// column indexes up to 13, so the order of the layout matters too.
        /// </summary>
        public void AddColumn()
        {
            try
            {
                // Rows are cleared before the columns, so the grid holds no rows while its columns
                // are removed and recreated.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("StockSummry", ref dataGridView1, "N");
                // This keeps one empty row at the bottom. FillGV writes its Total line into that
                // row, and the print and barcode loops stop at Rows.Count - 1 so that the Total
                // row is left out.
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Item 0 is always "All" with value 0, so choosing All sends group number 0 to the data
        /// layer. Real groups follow, each with its id as the value.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                cmbGroup.Items.Clear();
                List<ItemGroup> lstItemGroup = new List<ItemGroup>();
                lstItemGroup = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Add(new AmisysItem("-------   All   -------", 0));
                // When no groups come back, only "All" is added and nothing is selected.
                // SelectedItem then stays null and FillGV keeps GrpNo at 0.
                if (lstItemGroup.Count > 0)
                {
                    for (int i = 0; i < lstItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem((lstItemGroup[i].Name__IM_ItemName).ToString(), lstItemGroup[i].Id__IM_ItemId));
                    }
                    // Both branches select the "All" item. This raises SelectedIndexChanged, but
                    // FilterFlag is still "F" during the first setup, so no refill happens.
                    if (cmbGroup.Items.Count >= 2)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds the five comparison operators with values 0 to 4. FillGV compares CmbQtySign.Text,
        /// not the value. The starting sign comes from the QtySign key in the StockSummry section
        /// of the INI file, and "=" is used when the key is missing.
        /// </summary>
        public void Fill_ComboQtySign()
        {
            try
            {
                CmbQtySign.Items.Clear();
                CmbQtySign.Items.Add(new AmisysItem("=", 0));
                CmbQtySign.Items.Add(new AmisysItem(">", 1));
                CmbQtySign.Items.Add(new AmisysItem(">=", 2));
                CmbQtySign.Items.Add(new AmisysItem("<", 3));
                CmbQtySign.Items.Add(new AmisysItem("<=", 4));
                CmbQtySign.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "QtySign", "=");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// "Barcode1" makes Print_Barcode use rptBarcode1.rpt and call the data layer first.
        /// Setting Text here raises cmbPrintList_SelectedIndexChanged, which hides txtNo because
        /// "Barcode" is chosen.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Barcode");
                cmbPrintList.Items.Add("Barcode1");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region ControlEvents
        /// <summary>
        /// Refills only after the first setup, because Fill_ComboItemGrp also triggers this event.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.FilterFlag == "T")
            {
                FillGV();
            }

        }
        #endregion
        #region PrivateFunction
        /// <summary>
        /// Rebuilds the grid from scratch in four steps: it rebuilds the columns, reads the filter
        /// values from the controls, fetches rows as of the period's ToDate, and adds a grid row
        /// for each data row that passes the quantity test. A Total line is then written into the
        /// last row. Any exception, such as non-numeric quantity text, is shown and logged. Rows
        /// already added stay in the grid, but no Total line is written.
        /// </summary>
        public void FillGV()
        {
            try
            {
                DataTable dtList = new DataTable();
                AddColumn();
                long GrpNo = 0;
                double dblClosing = 0;
                double dblPrViousClosing = 0;
                double dblTotalClosing = 0;
                // Only the period's end date reaches the query, so the period's FromDate has no
                // effect on the grid.
                DateTime Date1 = amPeriod.ToDate;
                double Qty = 0;
                // An empty quantity box disables the quantity test by storing -1. Typing -1 has
                // the same effect. Non-numeric text throws and ends the fill in the catch block.
                if (txtQty.Text != "")
                {
                    Qty = Convert.ToDouble(txtQty.Text.ToString());
                }
                else
                {
                    Qty = -1;
                }
                dataGridView1.Rows.Clear();
                TotalCredit = 0;
                TotalDebit = 0;
                // With no group selected, GrpNo stays 0, which is the same value the "All" item
                // carries.
                if ((AmisysItem)cmbGroup.SelectedItem!=null)
                {
                    GrpNo = Convert.ToInt64(((AmisysItem)cmbGroup.SelectedItem).Value.ToString());
                }
                // Passes the as-on date, the selected item id, the group number, the color id and
                // the raw size and branch text. The query fills dtList, which must contain every
                // column name read below.
                Program.ObjItemDL.ReadAll_Item_StockSummary_ZENMELIN(ref dtList,Date1,alstItem.SelId,GrpNo,alstColorNew.SelId,txtsize.Text.ToString(),txtBranch.Text.ToString());
                int j = 0;

                // dblDbQty is never changed inside the loop. Each row's closing is therefore
                // worked out alone as InQty minus OutQty, not carried forward from the row before.
                double dblDbQty = 0;
                double Value = 0;
                double CreditQty = 0;
                double DebitQty = 0;
                for (int i = 0; i < dtList.Rows.Count; i++)
                {
                    Value = 0;
                    CreditQty = 0;
                    DebitQty = 0;
                    // A null or empty InQty counts as 0. DBNull.ToString() returns an empty
                    // string, so database nulls also give 0.
                    if (dtList.Rows[i]["InQty"] != null && dtList.Rows[i]["InQty"].ToString() != "")
                    {
                        DebitQty = Convert.ToDouble(dtList.Rows[i]["InQty"].ToString());
                    }
                    if (dtList.Rows[i]["OutQty"] != null && dtList.Rows[i]["OutQty"].ToString() != "")
                    {
                        CreditQty = Convert.ToDouble(dtList.Rows[i]["OutQty"].ToString());
                    }
                    // Example: InQty 12.5 and OutQty 4 give a closing of 8.5.
                    dblClosing = (dblDbQty + DebitQty) - CreditQty;
                    dblDbQty = Math.Round(dblDbQty, 2);
                    // The closing is rounded to two places before the comparison. A raw 9.996
                    // becomes 10 and so matches "= 10".
                    dblClosing = Math.Round(dblClosing, 2);
                    {
                        // A row that fails the test is skipped with continue before any grid row
                        // is added, and j does not advance, so the kept rows stay together. If the
                        // sign text matches none of the five operators, no row is filtered out.
                        if (Qty != -1)
                        {
                            if (CmbQtySign.Text == "=")//=
                            {
                                if (dblClosing != Qty)
                                {
                                    continue;
                                }
                            }
                            else if (CmbQtySign.Text == ">")//>
                            {
                                // For ">" with Qty 5, a closing of 5 is skipped and 5.01 is kept.
                                if (dblClosing <= Qty)
                                {
                                    continue;
                                }
                            }
                            else if (CmbQtySign.Text == ">=")//>=
                            {
                                // The row is dropped only when the closing is below Qty, so ">="
                                // keeps a closing equal to Qty. With Qty 5, a closing of 5 stays.
                                if ((dblClosing < Qty) && (dblClosing != Qty))
                                {
                                    continue;
                                }
                            }
                            else if (CmbQtySign.Text == "<")//<
                            {
                                if (dblClosing >= Qty)
                                {
                                    continue;
                                }
                            }
                            else if (CmbQtySign.Text == "<=")//<=
                            {
                                // The row is dropped only when the closing is above Qty, so "<="
                                // keeps a closing equal to Qty.
                                if ((dblClosing > Qty) && (dblClosing != Qty))
                                {
                                    continue;
                                }
                            }
                        }
                    }

                    // With AllowUserToAddRows on, Rows.Add inserts just above the empty bottom
                    // row. The new row's index is therefore j, the count of rows kept so far.
                    dataGridView1.Rows.Add();
                    dataGridView1["ItemId", j].Value = (dtList.Rows[i]["IM_ItemId"]).ToString();
                    dataGridView1["IM_ItemCode", j].Value = (dtList.Rows[i]["IM_ItemCode"]).ToString();
                    dataGridView1["IM_ItemName", j].Value = (dtList.Rows[i]["IM_ItemName"]).ToString();
                    dataGridView1["S_ColorIds", j].Value = (dtList.Rows[i]["S_ColorIds"]).ToString();
                    dataGridView1["ColorName", j].Value = (dtList.Rows[i]["ColorName"]).ToString();
                    dataGridView1["S_Size", j].Value = (dtList.Rows[i]["S_Size"]).ToString();
                    dataGridView1["S_Godown", j].Value = (dtList.Rows[i]["S_Godown"]).ToString();
                    dataGridView1["S_VoucherType", j].Value = (dtList.Rows[i]["S_VoucherType"]).ToString();
                    dataGridView1["S_Id", j].Value = (dtList.Rows[i]["S_Id"]).ToString();
                    dblPrViousClosing = Math.Round(dblPrViousClosing, 2);
                    // dblPrViousClosing is never given a value other than 0, so the OpeningBal
                    // column shows 0 on every row.
                    dataGridView1["OpeningBal", j].Value = dblPrViousClosing;
                    dataGridView1["Inward", j].Value = DebitQty;
                    TotalDebit = TotalDebit + DebitQty;
                    dataGridView1["Outward", j].Value = CreditQty;
                    TotalCredit = TotalCredit + CreditQty;
                    dataGridView1["ClosingBal", j].Value = dblClosing;
                    // The closing total is not rounded, unlike the inward and outward totals,
                    // which are rounded after the loop.
                    dblTotalClosing = dblTotalClosing + dblClosing;
                    // S_Rate must convert to a number. A null or empty rate throws at this point
                    // and ends the fill before the Total row is written.
                    Value = Convert.ToDouble((dtList.Rows[i]["S_Rate"]).ToString());
                    dataGridView1["S_Rate", j].Value = Value.ToString();
                    // Closing value is closing quantity times rate. For example, 8.5 at a rate of
                    // 40 gives "340", stored as text.
                    dataGridView1["ClosingValue", j].Value = (dblClosing * Value).ToString();
                    j = j + 1;
                }
                int RowCount;
                // The last row is the empty row kept by AllowUserToAddRows, so the totals go
                // there. When no data rows pass the test, the totals are written into that single
                // empty row.
                RowCount = dataGridView1.Rows.Count;
                TotalCredit = Math.Round(TotalCredit, 2);
                TotalDebit = Math.Round(TotalDebit, 2);
                dataGridView1["IM_ItemName", (RowCount - 1)].Value = "Total";
                dataGridView1["Inward", (RowCount - 1)].Value = TotalDebit;
                dataGridView1["Outward", (RowCount - 1)].Value = TotalCredit;
                dataGridView1["ClosingBal", (RowCount - 1)].Value = dblTotalClosing;
                // Colors the Total row with the last-row colors held on Program.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region ButtonEvents
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears this machine's report rows and builds one RptItemLedger for each visible grid row
        /// except the last. It saves them and opens StockSummry.rpt with the MacId as the first
        /// parameter, so the report reads only this machine's rows.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                int DelRec;
                // Clearing comes first so that rows left from an earlier print on this machine are
                // not mixed into the new report.
                DelRec = ObjLedgerDL.Delete_rpt_itemledgerList(Program.oGlobal.MacId);

                List<RptItemLedger> lstItemLedger = new List<RptItemLedger>();

                int RowCount = dataGridView1.Rows.Count;
                // The loop stops before the last row, which holds the Total line.
                for (int i = 0; i < RowCount - 1; i++)
                {
                    // Rows hidden in the grid are left out of the report.
                    if (dataGridView1.Rows[i].Visible == false)
                    {
                        continue;
                    }
                    RptItemLedger obj = new RptItemLedger();
                    // The header text is chosen by period mode. MONTHWISE with Month "0" gives a
                    // year header built from Program.CurrentYear. Any other case gives a month
                    // header. DATEWISE then replaces both with a From/To line built from the
                    // period dates.
                    if (amPeriod.Period == "MONTHWISE" && amPeriod.Month.ToString() == "0")
                    {
                        obj.FromDate__L_FromDate = "Year :  ";
                        obj.Month__L_Month = DateTime.Now.Year.ToString();
                        obj.Extra3__L_Extra3 = obj.FromDate__L_FromDate + Program.CurrentYear.ToString();
                    }
                    else
                    {
                        obj.FromDate__L_FromDate = "Month :";
                        obj.Month__L_Month = amPeriod.MonthName.ToString();
                        obj.Extra3__L_Extra3 = obj.FromDate__L_FromDate + obj.Month__L_Month;
                    }
                    if (amPeriod.Period == "DATEWISE")
                    {
                        obj.Year__L_Year = "From :";
                        obj.Month__L_Month = "-  To :";
                        obj.FromDate__L_FromDate = amPeriod.FromDate.ToShortDateString();
                        obj.Todate__L_Todate = amPeriod.ToDate.ToShortDateString();
                        obj.Extra3__L_Extra3 = obj.Year__L_Year + obj.Month__L_Month + obj.FromDate__L_FromDate + "- " + obj.Todate__L_Todate;
                    }
                    obj.MacId__L_MacId = Program.oGlobal.MacId;
                    // The Id is the grid index plus one, so hidden rows leave gaps in the
                    // numbering.
                    obj.Id__L_Id = i + 1;
                    // Cells are read by fixed column index here. The meaning of each index depends
                    // on the column order produced by AddColumn.
                    if (dataGridView1[1, i].Value != null)
                    {
                        obj.AccId__L_AccId = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    }
                    if (dataGridView1[2, i].Value != null)
                    {
                        obj.ItemName__L_ItemName = (dataGridView1[2, i].Value.ToString());
                    }
                    if (dataGridView1[4, i].Value != null)
                    {
                        obj.GroupName__L_GroupName = (dataGridView1[4, i].Value.ToString());
                    }
                    if (dataGridView1[7, i].Value != null)
                    {
                       obj.ClosingDrQty__L_ClosingDrQty = Convert.ToDouble(dataGridView1[7, i].Value.ToString());
                    }
                    if (dataGridView1[8, i].Value != null)
                    {
                        obj.InwordQty__L_InwordQty = Convert.ToDouble(dataGridView1[8, i].Value.ToString());
                    }
                    if (dataGridView1[9, i].Value != null)
                    {
                        obj.OutwordQty__L_OutwordQty = Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                    }
                    if (dataGridView1[10, i].Value != null)
                    {
                        obj.ClosingCrQty__L_ClosingCrQty = Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                    }
                    if (dataGridView1[13, i].Value != null)
                    {
                        obj.BalQty__L_BalQty = dataGridView1[13, i].Value.ToString();
                    }
                    if (dataGridView1[13, i].Value != null)
                    {
                        obj.BalQty__L_BalQty = dataGridView1[13, i].Value.ToString();
                    }
                    if (dataGridView1[11, i].Value != null)
                    {
                        obj.GrandTotal__L_GrandTotal = Convert.ToDouble((dataGridView1[11, i].Value.ToString()));
                    }
                    // Every saved row is marked "Y" in Extra2.
                    obj.Extra2__L_Extra2 = "Y";
                    lstItemLedger.Add(obj);
                }
                ObjLedgerDL.SaveIntoRptItemLedger(lstItemLedger);
                string query = "";
                query = "StockSummry.rpt";
                rptViewerCustomer frm = new rptViewerCustomer();
                frm.ReportName = query.ToString();
                frm.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only item[0], the MacId, is set here.
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Because KeyPreview is on, Enter anywhere on the form runs FillGV, whatever the
        /// FilterFlag value.
        /// </summary>
        private void frmStockSummryColorSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    this.CancelButton = btnCancel;
                }

                if (e.KeyChar == (char)Keys.Enter)
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Activated
        /// <summary>
        /// Activated runs every time the form regains focus. The combos, period, quantity and grid
        /// are set from their INI defaults only on the first run, and the context menu is
        /// replaced on every run.
        /// </summary>
        private void frmStockSummryColorSize_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                // FilterFlag is still "F" during the first run. On later activations it is already
                // "T", and the setup below is skipped so the user's choices are kept.
                if (FilterFlag == "F")
                {
                AddColumn();
                Fill_ComboItemGrp();
                Fill_ComboQtySign();
                Fill_ComboPrint();
                }
                // The context menu lives on Program.oGlobal. It is cleared and refilled with this
                // form's Show Ledger and Print handlers on every activation before being attached
                // to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, btnShowLedger_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Resources.Print, btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                if (FilterFlag == "F")
                {
                string StrMonth;
                // "M" is the default and selects the month mode. Any other value selects a date
                // range ending today.
                StrMonth = INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "Period", "M");
                // The day count defaults to 7. A non-numeric INI value throws here, so FilterFlag
                // stays "F" and the next activation runs the whole setup again.
                int IntDays = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "PeriodDays", "7"));
                if (StrMonth == "M")
                {
                    amPeriod.FromDate = Program.FromDate;
                    amPeriod.ToDate = Program.ToDate;
                    // After these two assignments the period ends up in MONTHWISE mode with Month
                    // set to the "-------All-------" entry, spanning Program.FromDate to
                    // Program.ToDate.
                    amPeriod.Period = "DATEWISE";
                    amPeriod.Period = "MONTHWISE";
                    amPeriod.Month = "-------All-------";
                }
                else
                {
                    amPeriod.Period = "DATEWISE";
                    string Month = DateTime.Now.Month.ToString();
                    string Year = DateTime.Now.Year.ToString();
                    int Date = DateTime.Now.Day;
                    string F_Date;
                    // Example with IntDays 7: on day 20 the range starts on day 13 of the current
                    // month. On day 5 it starts on day 1, so the range never crosses into the
                    // previous month.
                    if (Date > IntDays)
                    {
                        F_Date = (Date - IntDays) + "/" + Month + "/" + Year;
                    }
                    else
                    {
                        F_Date = "01/" + Month + "/" + Year;
                    }
                    // The date string is built as day/month/year, and it is read back in that
                    // same order whatever the current culture.
                    amPeriod.FromDate = DateTime.ParseExact(F_Date, "d/M/yyyy", CultureInfo.InvariantCulture);
                    amPeriod.ToDate = DateTime.Now;
                }
                // The quantity default is read before FillGV runs, so the first fill already
                // applies it. An empty default means no quantity filter.
                txtQty.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "Qty", "");
                // FillGV runs before FilterFlag becomes "T". Events raised earlier in the setup
                // are therefore ignored, and this is the only fill on the first activation.
                FillGV();
                FilterFlag = "T";
                amPeriod.Focus();
                }
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Item
        /// <summary>
        /// Runs before the item popup opens. It places the popup relative to gbWork1 and limits the
        /// list to the selected group's value. If no group is selected, the cast's result is null,
        /// so reading Value throws and the error is shown.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = (gbWork1.Location.X + 300);
                alstItem.Y_Axis = gbWork1.Location.Y + 100;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // Whether the item list allows searching comes from the ItemFilter key in the
                // Common section of the INI file, defaulting to "false".
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region SerchGrid
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// When focus leaves the search box, any text other than the prompt, including empty text,
        /// is passed to AmiGridView.Serch. Empty text is then replaced by the prompt. The print and
        /// barcode methods skip rows whose Visible is false.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text!="type what you looking")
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
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region FormClosed
        /// <summary>
        /// Clears the shared selection ids and stores a fresh instance in Program.frmZStockSummory.
        /// The next opening therefore gets a new form whose FilterFlag starts at "F" and runs the
        /// full setup again.
        /// </summary>
        private void frmStockSummryColorSize_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZStockSummory = new frmStockSummryColorSize();
        }
        #endregion
        /// <summary>
        /// Opens the color and size ledger for the current row. It passes column 1 as the account
        /// id, column 3 as the name, and the color, size and branch cells.
        /// </summary>
        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            int i = dataGridView1.CurrentRow.Index;
            // Rows with nothing in column 1 do not open a ledger.
            if (dataGridView1[1, i].Value == null || dataGridView1[1, i].Value.ToString() == "")
            {
                return;
            }
            ABM_6.Reports.Ledger.frmItemLedgerColorSizeReport frm = new ABM_6.Reports.Ledger.frmItemLedgerColorSizeReport();
            frm.AccountId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
            frm.AccuntName = dataGridView1[3, i].Value.ToString();
            // ColorIds is set only when the cell has a value. Otherwise the ledger form keeps its
            // own default.
            if (dataGridView1["S_ColorIds",i].Value!=null && dataGridView1["S_ColorIds",i].Value.ToString()!="")
            {
                frm.ColorIds = Convert.ToInt32(dataGridView1["S_ColorIds", i].Value.ToString());
            }
            frm.ColorName = dataGridView1["ColorName", i].Value.ToString();
            frm.ItemSize = dataGridView1["S_Size", i].Value.ToString();
            // "S_GoDown" differs in case from the "S_Godown" used elsewhere. DataGridView looks up
            // column names without regard to case, so both find the same column.
            frm.Branch= dataGridView1["S_GoDown",i].Value.ToString();
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }
        /// <summary>
        /// Joins column 1 of each visible row, except the last, into a comma list. It opens
        /// rptStockSummary.rpt with that list, the start of the current year as FromDate, the
        /// period's ToDate as Todate, and a From/To header line.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count - 1;
                int Count = 0;
                string S_Ids = "";
                DateTime Fd = amPeriod.FromDate; 
                DateTime Td = amPeriod.ToDate;
                DateTime asOnDate = amPeriod.ToDate;
                string CurrentYear = Program.CurrentYear.ToString();
                // FromDate is the first four characters of Program.CurrentYear followed by
                // "-04-01". Both dates are wrapped in single quotes so they can go into the
                // report's query as text literals.
                CurrentYear = CurrentYear.Substring(0, 4);
                string cYear = CurrentYear + "-04-01";
                string AsOnDate = asOnDate.ToString("yyyy-MM-dd");
                cYear = "'" + cYear + "'";
                AsOnDate = "'" + AsOnDate + "'";
                for (int i = 0; i < RowCount; i++)
                {
                    long RecId = 0;                                    
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // A visible row with an empty or non-numeric column 1 throws here, and the
                        // print stops in the catch block.
                        RecId = long.Parse(dataGridView1[1, i].Value.ToString());
                        S_Ids = S_Ids + RecId + ",";
                        Count = Convert.ToInt32(Count) + 1;
                    }
                }
                if(Count == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Removes the trailing comma, so "12,15," becomes "12,15".
                S_Ids = S_Ids.Substring(0, S_Ids.Length - 1);
                string S_Check = "Y";
                rptViewer frm = new rptViewer();
                frm.ReportName = "rptStockSummary.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                // The header shows the period's own From and To dates, while the FromDate
                // parameter uses the year start built above.
                string cdetail = "From :  " + Fd.ToShortDateString() + "   To :  " + Td.ToShortDateString();
                List<AmisysItem> lstItem = new List<AmisysItem>();
                lstItem.Add(new AmisysItem("HeaderVisible", 0, S_Check, 0));
                lstItem.Add(new AmisysItem("StrIds", 0, S_Ids, 0));
                lstItem.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                lstItem.Add(new AmisysItem("FromDate", 0, cYear, 0));
                lstItem.Add(new AmisysItem("Todate", 0, AsOnDate, 0));
                lstItem.Add(new AmisysItem("Header", 0, cdetail, 0));
                frm.ParameterList = lstItem;
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs before the color popup opens. It places the popup near the control, loads every
        /// color with an empty filter, and binds ColorName for display and CM_Id as the value. The
        /// chosen CM_Id is the SelId that FillGV passes as the color filter.
        /// </summary>
        private void alstColorNew_ShowList()
        {
            alstColorNew.X_Axis = this.gbWork.Left + alstColorNew.Location.X;
            // The Y position is based on gbWork.Top.
            alstColorNew.Y_Axis = this.gbWork.Top + alstColorNew.Location.Y - 50;
            alstColorNew.W_Width = 180;
            alstColorNew.H_Height = 250;
            DataTable dt = new DataTable();
            Program.ObjItemDL.ReadAll_Color(ref dt, "");
            alstColorNew.FilterFlag = "C";
            alstColorNew.DisplayMember = "ColorName";
            alstColorNew.ValueMember = "CM_Id";
            alstColorNew.dt = dt;
        }
        /// <summary>
        /// Any key pressed in the size box opens a modal list filled from the keyword list numbered
        /// by intKeyNo. The chosen entry's text goes into txtsize, and a Tab moves focus onward.
        /// Writing the text raises TextChanged, which refills the grid once setup has finished.
        /// </summary>
        private void txtsize_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelRecord;
                frmList frm_New = new frmList();
                frm_New.strKeyCode = "SIZE";
                frm_New.intKeyNo = 44;

                // Key values 65 to 90 are the letters A to Z. A letter key starts the list with
                // that letter as its search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm_New.InputText = e.KeyCode.ToString();
                }

                List<AmisysItem> myItem = new List<AmisysItem>();
                List<ABM6_Item.Keyword> lstCM = new List<Keyword>();
                lstCM = Program.ObjKeywordDL.FillList(Convert.ToInt32(frm_New.intKeyNo));

                for (int i = 0; i < lstCM.Count; i++)
                {
                    myItem.Add(new AmisysItem(lstCM[i].KeyValue__Z_KeyValue, Convert.ToInt64(lstCM[i].GrpNo__Z_GrpNo)));
                }
                frm_New.Myitems = myItem;

                frm_New.X_Axis = gbWork.Location.X + 570;
                frm_New.Y_Axis = gbWork.Location.Y + 170;

                frm_New.W_Width = 200;
                frm_New.H_Height = 250;

                // The list is told whether Enter opened it.
                if (e.KeyCode == Keys.Enter) frm_New.EnterKeyPressed = true;
                else frm_New.EnterKeyPressed = false;

                frm_New.ShowDialog();
                SelRecord = frm_New.SelItem;

                txtsize.Text = SelRecord.Text;
                // After a choice, the simulated Tab moves focus to the next control, so no further
                // key press reopens the list.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works like the size box, but uses the branch keyword list. It also cuts a bracketed
        /// suffix from the chosen text before storing it.
        /// </summary>
        private void txtBranch_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelRecord;
                frmList frm_New = new frmList();
                frm_New.strKeyCode = "Branch";
                frm_New.intKeyNo = 65;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm_New.InputText = e.KeyCode.ToString();
                }

                List<AmisysItem> myItem = new List<AmisysItem>();
                List<ABM6_Item.Keyword> lstCM = new List<Keyword>();
                lstCM = Program.ObjKeywordDL.FillList(Convert.ToInt32(frm_New.intKeyNo));

                for (int i = 0; i < lstCM.Count; i++)
                {
                    myItem.Add(new AmisysItem(lstCM[i].KeyValue__Z_KeyValue, Convert.ToInt64(lstCM[i].GrpNo__Z_GrpNo)));
                }
                frm_New.Myitems = myItem;

                frm_New.X_Axis = gbWork.Location.X + 570;
                frm_New.Y_Axis = gbWork.Location.Y + 170;

                frm_New.W_Width = 200;
                frm_New.H_Height = 250;

                if (e.KeyCode == Keys.Enter) frm_New.EnterKeyPressed = true;
                else frm_New.EnterKeyPressed = false;

                frm_New.ShowDialog();
                SelRecord = frm_New.SelItem;
                    
                 string NewStr = SelRecord.Text;
                 if(SelRecord.Text != null)
                {
                  // Everything from the first "(" onward is dropped. For example, "Main (HQ)"
                  // becomes "Main " with the trailing space kept.
                  if (NewStr.Contains(")"))
                {
                    NewStr = NewStr.Substring(0, NewStr.IndexOf("("));
                }
            }
                txtBranch.Text = NewStr;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstColorNew_SelIndexChanged()
        {
            try
            {             
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Each change of the size text refills the grid. Choosing from the list sets the text
        /// once, so it causes one refill.
        /// </summary>
        private void txtsize_TextChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }
        /// <summary>
        /// Each change of the branch text refills the grid once setup has finished.
        /// </summary>
        private void txtBranch_TextChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }
        #region Print
        private void btnBarcode_Click(object sender, EventArgs e)
        {
            Print_Barcode();
        }
        /// <summary>
        /// Collects ticked, visible rows whose voucher type is "S". From them it builds a SQL
        /// condition fragment: separate item, color, size and branch lists plus one exact condition
        /// per row. It then opens a barcode report filtered by that fragment. For "Barcode1" it
        /// first passes the fragment and the copy count to the data layer.
        /// </summary>
        public void Print_Barcode()
        {
            try
            {

                string strItems = "";
                string strColorIds = "";
                string strSizeIds = "";
                string strBranchIds = "";
                string strRows = "";
                int Count = 0;
                // The last row, the Total line, is never read.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // Column 0 holds the tick. An empty cell converts to false, so rows that were
                    // never ticked are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long SizeId = 0;
                        string StrFlag = "";
                        string strColorIds1 = "";
                        string strSizeIds1 = "";
                        string strBranchIds1 = "";
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            StrFlag = dataGridView1["S_VoucherType", i].Value.ToString();
                            // Only rows of type "S" are counted. If the ticked rows are all of
                            // other types, the "Please Select Any Record" message is shown.
                            if (StrFlag == "S")
                            {
                                SizeId = long.Parse(dataGridView1["ItemId", i].Value.ToString());
                                // Single quotes are doubled so that each value stays inside its
                                // SQL literal. For example, 4'6 becomes 4''6.
                                strColorIds1 = dataGridView1["S_ColorIds", i].Value.ToString().Replace("'", "''");
                                strSizeIds1 = dataGridView1["S_Size", i].Value.ToString().Replace("'", "''");
                                strBranchIds1 = dataGridView1["S_Godown", i].Value.ToString().Replace("'", "''");
                                strRows = strRows + "(S.S_ItemId = " + SizeId.ToString() + " and S.S_ColorIds = '" + strColorIds1 + "' and S.S_Size = '" + strSizeIds1 + "' and S.S_Godown = '" + strBranchIds1 + "') or ";
                                // Wrapping both sides in commas makes the match exact. With
                                // strItems "12,", id 2 tests whether ",12," contains ",2,". It
                                // does not, so 2 is added.
                                if (!("," + strItems).Contains("," + SizeId.ToString() + ","))
                                {
                                    strItems = strItems + SizeId.ToString() + ",";
                                }
                                // Each list is deduplicated on its own. The per-row conditions
                                // collected above limit the filter to the ticked combinations, so
                                // ticking (A, red) and (B, blue) does not select (A, blue).
                                if (!strColorIds.Contains("'" + strColorIds1 + "'"))
                                {
                                    strColorIds = strColorIds + "'" + strColorIds1.ToString() + "',";
                                }
                                if (!strSizeIds.Contains("'" + strSizeIds1 + "'"))
                                {
                                    strSizeIds = strSizeIds + "'" + strSizeIds1.ToString() + "',";
                                }
                                if (!strBranchIds.Contains("'" + strBranchIds1 + "'"))
                                {
                                    strBranchIds = strBranchIds + "'" + strBranchIds1.ToString() + "',";
                                }
                                Count = Count + 1;
                            }
                        }
                    }
                }
                // Nothing is printed unless at least one row was counted.
                if (Count > 0)
                {

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Each list loses its trailing comma, so "'Red','Blue'," becomes "'Red','Blue'".
                if (strItems.Length > 0)
                {
                    strItems = strItems.Substring(0, strItems.Length - 1);
                }
                if (strColorIds.Length > 0)
                {
                    strColorIds = strColorIds.Substring(0, strColorIds.Length - 1);
                }
                if (strSizeIds.Length > 0)
                {
                    strSizeIds = strSizeIds.Substring(0, strSizeIds.Length - 1);
                }
                if (strBranchIds.Length > 0)
                {
                    strBranchIds = strBranchIds.Substring(0, strBranchIds.Length - 1);
                }                
                // The fragment starts with " and", so it must be appended after an existing where
                // condition. It ends with a group by on item, color and size.
                string strQuery = " and S.S_ItemId in (" + strItems + ")";
                strQuery = strQuery + " and S.S_VoucherType = 'S'";
                strQuery = strQuery + " and S.S_ColorIds in (" + strColorIds + ")";
                strQuery = strQuery + " and S.S_Size in  (" + strSizeIds + ")";
                strQuery = strQuery + " and S.S_Godown in  (" + strBranchIds + ")";
                // Every row condition ends with " or ", which is four characters, and the final
                // one is cut off. For example, "(A) or (B) or " becomes "(A) or (B)".
                strQuery = strQuery + " and (" + strRows.Substring(0, strRows.Length - 4) + ")";
                strQuery = strQuery + " group by S.S_ItemId,S.S_ColorIds,S.S_Size";
                // The copy count is 0 when txtNo is empty. It reaches only the Barcode1 data-layer
                // call.
                int Copy = 0;
                if(txtNo.Text.ToString().Trim() != "")
                {
                    Copy = int.Parse(txtNo.Text.ToString());
                }
                string rptFile = "rptBarcode.rpt";
                // For Barcode1 the data layer receives the stock fragment, and the report is then
                // filtered only by IM_MacId equal to this machine's id.
                if (cmbPrintList.Text == "Barcode1")
                {
                    rptFile = "rptBarcode1.rpt";
                    Program.ObjItemDL.Print_Barcode_StockSummary_DNX(strQuery, Copy);
                    strQuery = " and IM_MacId = " + Program.oGlobal.MacId;
                }
                rptViewer frm = new rptViewer();
                frm.ReportName = rptFile;
                frm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> lstItem = new List<AmisysItem>();
                lstItem.Add(new AmisysItem("strQuery", 0, strQuery, 0));
                frm.ParameterList = lstItem;
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// The grid becomes editable only while the current cell is in column 0 and not in the last
        /// row. Users can tick rows but cannot edit other cells or the Total row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int RowCont = dataGridView1.Rows.Count;
                int i = e.RowIndex;
                if (e.ColumnIndex == 0 && i != (RowCont - 1))
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0 to 9 and Backspace (char 8) get through, so typed text always
                // suits the int.Parse in Print_Barcode.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
            // The copy box is shown only for Barcode1 and is reset to "1" each time Barcode1 is
            // chosen.
            if (cmbPrintList.Text == "Barcode1")
            {
                txtNo.Visible = true;
                txtNo.Text = "1";
            }
            else
            {
                txtNo.Visible = false;
            }
        }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        
    }
}
