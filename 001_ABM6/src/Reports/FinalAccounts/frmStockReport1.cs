/*
 * Shows stock records in a grid, filtered by period, item group, item, size, colour, godown,
 * record type and status. FillGV gathers these filters into a Filter, reads rows through LedgerDL
 * into the shared DataTable dt and binds it; Set_Color_CalculateTotal then shades each data row
 * and writes the SR_Qty sum into the grid's last row. Activated resets the filters each time the
 * form gains focus, holding FilterFlag at "F" so the combos and colour list do not reload the grid
 * while they are set. After that, the Filter button, Enter, a new item, colour, group, type or
 * status each reload it. Rows ticked in column 0 feed the barcode report that Print New opens, and
 * the context menu opens the item ledger for the current row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher.Defination;
using LorraTor;
using ClassLibrary1;
using Weldano;


namespace ABM_6.Reports.FinalAccounts
{
    public partial class frmStockReport1 : Form
    {
        private IContainer components = null;
        /// <summary>
        /// Gate for the combo and colour-list handlers: only "T" lets a selection change call
        /// FillGV; "F" is set while Activated fills the filters.
        /// </summary>
        string FilterFlag = "T";
        /// <summary>
        /// Reused text of the last error, built by every catch block as type, method, message and
        /// source.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// Data-layer object built once per form from Program.MyCmp2 and Program.oGlobal; FillGV
        /// reads the stock rows through it.
        /// </summary>
        ABM6_Reports.DataLayer.LedgerDL ObjLedgerDL = new ABM6_Reports.DataLayer.LedgerDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Holds the rows of the last load; FillGV replaces it, and the grid total and
        /// txtSerch_Leave both read it, so it must match what the grid shows.
        /// </summary>
        DataTable dt = new DataTable();

        public frmStockReport1()
        {
            InitializeComponent();
        }

        private void frmStockReport1_Load(object sender, EventArgs e)
        {
            try
            {
                // Start and end lines go to the form log; on any failure the catch shows the
                // message box and writes the same text to the exception log, the pattern used by
                // most handlers here.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                KeyPreview = true;
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Makes Escape press the Cancel button, which closes the form.
                this.CancelButton = btnCancel;
                // Columns are built once at load; FillGV only rebinds data into them.
                AddColumn();

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumn()
        {
            try
            {
                // Clears any old columns so the call below starts from an empty grid.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Columns come from the grid layout stored under the key "StockReport1"; later
                // code reads them by the names BillNo, SR_Qty, SR_Type, SR_SerialNo, SR_ItemId and
                // SR_Id, and by index 0 as the tick box and 1 and 3 for the ledger.
                AmiGridView.SetGridViewList("StockReport1", ref dataGridView1,"T");

                dataGridView1.AllowUserToDeleteRows = false;
                // With auto-generation off, binding a DataTable fills only the columns defined
                // above and adds none for the table's other fields.
                dataGridView1.AutoGenerateColumns = false;
                // Leaves the grid's extra last row in place; the colouring, totals, select-all and
                // print loops all stop one short of Rows.Count to skip it, and that row carries
                // the SR_Qty total.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                // Rebuilt on each activation, so the group list tracks the current item groups and
                // the selection returns to the first entry.
                cmbGroup.Items.Clear();
                List<ItemGroup> GroupList = new List<ItemGroup>();
                GroupList = Program.ObjItemDL.ComboItemGroup();
                // The "All" entry has value 0; FillGV and alstItem_ShowList compare against this
                // exact text, so the spacing must stay identical in all three places.
                cmbGroup.Items.Add(new Weldano.AmisysItem("-------   All   -------", 0));
                for (int i = 0; i < GroupList.Count; i++)
                {
                    cmbGroup.Items.Add(new Weldano.AmisysItem(GroupList[i].Name__IM_ItemName.ToString(), GroupList[i].Id__IM_ItemId));
                }
                // Both branches select the first entry, the "All" item, so the group filter always
                // restarts at "All".
                if (cmbGroup.Items.Count >= 2)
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
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGV()
        {
            try
            {
                // Each call builds a fresh filter from the current state of every filter control.
                Filter pFilter = new Filter();

                pFilter.FromDate = amPeriod.FromDate;
                pFilter.ToDate = amPeriod.ToDate;
                pFilter.ItemId = alstItem.SelId;
                pFilter.Size = txtsize.Text.ToString();
                // The colour list's selected id goes over as text; size and godown are passed as
                // typed.
                pFilter.ColorIdS = alstFilter.SelId.ToString();

                // Type text maps to a code: "Purchase" gives "P", "Stock" gives "S", and anything
                // else, "Sales Return" included, gives "SR".
                if (cmbType.Text == "Purchase")
                {
                    pFilter.InvType = "P";
                }
                else if (cmbType.Text == "Stock")
                {
                    pFilter.InvType = "S";
                }
                else
                {
                    pFilter.InvType = "SR";
                }
                pFilter.Godown = txtGoDown.Text.ToString();
                // Status maps "Status" to 'A', "Cleared" to 'C' and any other text, such as
                // "Pending", to 'P'.
                if (cmbPaidType.Text == "Status")
                {
                    pFilter.Cleared = 'A';
                }
                else if (cmbPaidType.Text == "Cleared")
                {
                    pFilter.Cleared = 'C';
                }
                else
                {
                    pFilter.Cleared = 'P';
                }
              

                // "All" sends group 0; any other entry sends the numeric value stored in its
                // AmisysItem.
                if (cmbGroup.SelectedItem.ToString() == "-------   All   -------")
                {
                    pFilter.ItemGroup = 0;
                }
                else
                {
                    pFilter.ItemGroup = long.Parse(((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString());

                }

               

                // A new table each time, so rows from a previous load never mix with the new
                // result.
                dt = new DataTable();

                ObjLedgerDL.Read_PendingStock_ZENVATEC(ref dt, pFilter);

                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                // Binding replaces whatever the grid showed, including a DataView bound by
                // txtSerch_Leave.
                dataGridView1.DataSource = dt;
                // Colouring and the total must follow the binding, since they read the rows the
                // grid now holds.
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Set_Color_CalculateTotal()
        {
            try
            {
                // Data rows with a non-empty BillNo turn light green; a null or empty BillNo turns
                // light pink. The extra last row is skipped.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1["BillNo", i].Value != null)
                    {
                        if (dataGridView1["BillNo", i].Value.ToString() != "")
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        }
                        else
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightPink;
                    }
                }
               
                // Compute returns DBNull when the table has no rows, and DBNull prints as an empty
                // string, so an empty result writes no total.
                if (dt.Compute("Sum(SR_Qty)", "") != null)
                {
                    if (dt.Compute("Sum(SR_Qty)", "").ToString() != "")
                    {
                        // The sum lands in the SR_Qty cell of the extra last row; for example rows
                        // with SR_Qty 4, 6 and 10 put 20 there.
                        dataGridView1["SR_Qty", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SR_Qty)", "");
                    }
                }                
                dataGridView1.Focus();                
                // The total row gets its own colours from Program, set after the loop so the
                // data-row shading never covers it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {

            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads with whatever the filter controls hold now, whether or not FilterFlag is
                // set.
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmStockReport1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Code 27 is Escape; it sets Cancel as the form's cancel button again.
                if (e.KeyChar == 27)
                {
                    this.CancelButton = btnCancel;
                }
                // Code 13 is Enter; because KeyPreview is on, the form sees it before the focused
                // control and reloads the grid.
                if (e.KeyChar == 13)
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmStockReport1_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Runs on every activation, not just the first, so the theme, the filters and the
                // context menu below are all reset whenever the form regains focus; the grid's
                // rows are not reloaded.
                Weldano.AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                // Filling the group, status and type combos changes their selections: the grid is
                // not filled by them while the screen is set up (under Mono a grid bound then showed
                // the rows bound after it blank); FilterFlag is set again at the end.
                FilterFlag = "F";
                Fill_ComboItemGrp();
                // The context menu is shared through Program.oGlobal, so its items are replaced
                // here and then attached to this grid.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Show Ledger", null, btnShowLedger_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

                // Period mode and day count come from the company INI section "StockSummry",
                // defaulting to "M" and 7; a non-numeric PeriodDays makes Convert.ToInt32 throw
                // into the catch below.
                string Period = INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "Period", "M");
                int PeriodDays = Convert.ToInt32(INIAccess.INIRead(Program.oGlobal.CompanyIni, "StockSummry", "PeriodDays", "7"));

                // "M" takes the program-wide from and to dates, month-wise with all months; any
                // other value gives a date-wise range ending today.
                if (Period == "M")
                {
                    amPeriod.FromDate = Program.FromDate;
                    amPeriod.ToDate = Program.ToDate;
                    amPeriod.Period = "DATEWISE";
                    amPeriod.Period = "MONTHWISE";
                    amPeriod.Month = "-------All-------";

                }
                else
                {
                    amPeriod.Period = "DATEWISE";
                    string Cur_Month = DateTime.Now.Month.ToString();
                    string Cur_year = DateTime.Now.Year.ToString();
                    int Cur_day = DateTime.Now.Day;
                    string Cur_date;
                    // The start date is PeriodDays back but never before the first of the month:
                    // on the 20th with 7 days it is the 13th; on the 5th, or on the 7th with 7
                    // days, it is the 1st.
                    if (Cur_day > PeriodDays)
                    {
                        Cur_date = ((Cur_day-PeriodDays) )+ "/" + Cur_Month + "/" + Cur_year;
                    }
                    else
                    {
                        Cur_date = "01/" + Cur_Month + "/" + Cur_year;
                    }
                    // The string is built day/month/year and parsed with Convert.ToDateTime.
                    amPeriod.FromDate = Convert.ToDateTime(Cur_date);
                    amPeriod.ToDate = System.DateTime.Now;
                }

                // Status entries must keep exactly these texts, since FillGV maps them to filter
                // codes by text.
                cmbPaidType.Items.Clear();
                cmbPaidType.Items.Add("Status");
                cmbPaidType.Items.Add("Cleared");
                cmbPaidType.Items.Add("Pending");
                cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                // Type entries are matched by text in FillGV; choosing "Purchase" first makes "P"
                // the starting type.
                cmbType.Items.Clear();
                cmbType.Items.Add("Purchase");
                cmbType.Items.Add("Stock");
                cmbType.Items.Add("Sales Return");
                cmbType.Text = cmbType.Items[0].ToString();

                FilterFlag = "T";

                amPeriod.Focus();

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_ShowList()
        {
            try
            {
                // The item list pops up at a position offset from gbWork1.
                alstItem.X_Axis = gbWork1.Location.X + 300;
                alstItem.Y_Axis = gbWork1.Location.Y + 100;
                // The item list gets the chosen group number, "0" when the group combo shows
                // "All".
                if (cmbGroup.SelectedItem.ToString() == "-------   All   -------")
                {
                    alstItem.GrpNo = "0";
                }
                else
                {
                    alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                }
               
                alstItem.objCmp = Program.MyCmp2;
                // The search flag is read as text from the company INI key "ItemFilter" in section
                // "Common", default "false".
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // A new item reloads the grid at once; this handler does not check FilterFlag.
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // Only when the search box is left empty: it gets its prompt text back and the
                // grid is rebound to an unfiltered view of dt, then recoloured and totalled.
                if (txtSerch.Text.Length == 0)
                {
                    txtSerch.Text = "type what you looking";
                    DataView dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmStockReport1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the selected customer, item, supplier and agent ids held globally so they do
            // not carry over to other screens.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // Puts a new instance in Program.frmZStockReport, so later use of that reference gets
            // a fresh form instead of this closed one.
            Program.frmZStockReport = new frmStockReport1();
        }

        private void btnShowLedger_Click(object sender, EventArgs e)
        {
            // Works on the current row; column 1 holds the id and column 3 the name passed to the
            // ledger form.
            int i = dataGridView1.CurrentRow.Index;
            // Rows with no id in column 1, such as the extra last row, open nothing.
            if (dataGridView1[1, i].Value == null || dataGridView1[1, i].Value.ToString() == "")
            {
                return;
            }
            ABM_6.Reports.Ledger.frmItemLedgerReport1 frm = new ABM_6.Reports.Ledger.frmItemLedgerReport1();
            // The id text must parse as an int, or Convert.ToInt32 throws.
            frm.AccountId = Convert.ToInt32(dataGridView1[1, i].Value.ToString());
            frm.AccuntName = dataGridView1[3, i].Value.ToString();
            // The ledger opens as a child of the same MDI parent as this form.
            frm.MdiParent = this.MdiParent;
            frm.Show();
        }

        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Ticked rows are read from column 0, skipping the extra last row.
                int rows = dataGridView1.Rows.Count - 1;
                int count = 0;
                string strIds = "";
                string strItemIds = "";
                string strSrNo = "";
                string strType = "P";

                for (int i = 0; i < rows; i++)
                {
                    // A null tick cell counts as unticked.
                    if (dataGridView1[0, i].Value != null)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // strType ends up as the SR_Type of the last ticked row; its starting
                            // "P" is never used, because with no ticked row the method returns
                            // first.
                            strType = dataGridView1["SR_Type", i].Value.ToString();
                            // Each ticked row appends its serial number, item id and id, each
                            // followed by a comma; the three lists stay in the same row order.
                            strSrNo = strSrNo + dataGridView1["SR_SerialNo", i].Value.ToString() + ",";
                            strItemIds = strItemIds + dataGridView1["SR_ItemId", i].Value.ToString() + ",";
                            strIds = strIds + dataGridView1["SR_Id", i].Value.ToString() + ",";
                            count = count + 1;

                        }
                    }
                }
                // With nothing ticked the user is warned and no report opens.
                if (count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Drops the trailing comma: ticked ids 5 and 9 build "5,9," and become "5,9". The
                // count check above keeps the strings non-empty here.
                strIds = strIds.Substring(0, strIds.Length - 1);
                strItemIds = strItemIds.Substring(0, strItemIds.Length - 1);
                strSrNo = strSrNo.Substring(0, strSrNo.Length - 1);

                // Type is checked only after the ticked rows have been collected.
                if (cmbType.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please select Type of barcode");
                    cmbType.Focus();
                    return;
                }

                // The viewer is given rptBarcode.rpt from the program's report path, with the four
                // lists as named parameters.
                ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                string ReportName = "rptBarcode.rpt";
                frm.ReportName = ReportName;
                frm.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> pList = new List<AmisysItem>();


                pList.Add(new AmisysItem("strIds", 0, strIds, 0));
                pList.Add(new AmisysItem("strItemIds", 0, strItemIds, 0));
                pList.Add(new AmisysItem("strSrNo", 0, strSrNo, 0));
                pList.Add(new AmisysItem("strType", 0, strType, 0));


                frm.ParameterList = pList;
                frm.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtsize_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                
                // Any key pressed in the size box opens the keyword list; list number 44 with code
                // "SIZE" selects its entries.
                ABM_6.MDI.frmList frmKeyword = new ABM_6.MDI.frmList();
                frmKeyword.strKeyCode = "SIZE";
                frmKeyword.intKeyNo = 44;
                // Key values 65 to 90 are the letters A to Z; pressing M, for example, passes "M"
                // as the list's starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmKeyword.InputText = e.KeyCode.ToString();
                }                  
                List<Keyword> Klist = new List<Keyword>();
                Klist = Program.ObjKeywordDL.FillList(frmKeyword.intKeyNo);
                List<AmisysItem> pItems = new List<AmisysItem>();
                for (int i = 0; i < Klist.Count; i++)
                {
                    pItems.Add(new AmisysItem(Klist[i].KeyValue__Z_KeyValue, (long)Klist[i].GrpNo__Z_GrpNo));
                }
                frmKeyword.Myitems = pItems;
                frmKeyword.X_Axis = gbWork.Location.X + 570;
                frmKeyword.Y_Axis = gbWork.Location.Y + 170;
                frmKeyword.W_Width = 200;
                frmKeyword.H_Height = 250;
                // Enter is flagged to the list form separately from letter keys.
                if (e.KeyCode == Keys.Return)
                    frmKeyword.EnterKeyPressed = true;
                else
                    frmKeyword.EnterKeyPressed = false;
                // The list is modal, so the chosen entry is read only after it closes; its text
                // goes into the size box and a Tab moves focus on.
                frmKeyword.ShowDialog();
                AmisysItem obj = frmKeyword.SelItem;
                txtsize.Text = obj.Text;
                SendKeys.Send("{TAB}");

                

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_ShowList()
        {
            // Places the colour list beside the control and sizes it to 250 by 350.
            alstFilter.X_Axis = alstFilter.Location.X + 140;
            alstFilter.Y_Axis = alstFilter.Location.Y + 10;
            alstFilter.W_Width = 250;
            alstFilter.H_Height = 350;

            List<AmisysItem> pItems = new List<AmisysItem>();
            // Colours are read again each time the list opens, so new colours show without
            // reopening the form.
            alstFilter.Items = Program.ObjItemDL.Read_Color_ForFilter();
        }

        private void alstFilter_SelIndexChanged()
        {
            // Skipped while FilterFlag is "F", so setting up the filters in Activated does not
            // reload the grid; the group, status and type handlers below use the same gate.
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }

        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                FillGV();
            }
        }
       
        private void txtGoDown_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Same flow as the size box, but with list number 71 and code "GoDown", a larger
                // list and the chosen text going into the godown box.
                ABM_6.MDI.frmList frmKeyword = new ABM_6.MDI.frmList();
                frmKeyword.strKeyCode = "GoDown";
                frmKeyword.intKeyNo = 71;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmKeyword.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Klist = new List<Keyword>();
                Klist = Program.ObjKeywordDL.FillList(frmKeyword.intKeyNo);
                List<AmisysItem> pItems = new List<AmisysItem>();
                for (int i = 0; i < Klist.Count; i++)
                {
                    pItems.Add(new AmisysItem(Klist[i].KeyValue__Z_KeyValue, (long)Klist[i].GrpNo__Z_GrpNo));
                }
                frmKeyword.Myitems = pItems;
                frmKeyword.X_Axis = gbWork.Location.X + 275;
                frmKeyword.Y_Axis = gbWork.Location.Y + 505;
                frmKeyword.W_Width = 300;
                frmKeyword.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmKeyword.EnterKeyPressed = true;
                else
                    frmKeyword.EnterKeyPressed = false;
                frmKeyword.ShowDialog();
                AmisysItem obj = frmKeyword.SelItem;
                txtGoDown.Text = obj.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;

                int rows = dataGridView1.Rows.Count;

                // The grid is editable only while the current cell is in column 0 on a data row,
                // so only the tick boxes can change and the extra last row, which holds the total,
                // cannot be ticked.
                int c_no = cell.ColumnIndex;
                int r_no = cell.RowIndex;

                // Column and row No starts with 0
                if (c_no == 0)
                {
                    if (r_no != rows - 1)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
                    }
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Ticks or clears column 0 on every data row to match the box, skipping the extra
                // last row; rows bound later start unticked whatever the box shows.
                if (chkSelectAll.Checked == true)
                {
                    int rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = true;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int rows = dataGridView1.Rows.Count;
                    for (int i = 0; i < rows - 1; i++)
                    {
                        dataGridView1[0, i].Value = false;
                    }
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
