/*
 * Shows the stock_reference rows of type JO for one selected entry, each with metres sent out,
 * already used and still pending, and lets the user enter quantity, damage and other amounts per
 * row. On Save it turns the filled rows into a list of JobworkTransaction objects and closes.
 * FillGv runs the query, rebuilds the columns through AddColumns, sets cut defaults and copies
 * back values from tempObjlstInvoiceTran, then calls Grid_Calculation. Grid_Calculation works out
 * each row's metres and total, zeroes any row that exceeds its pending amount, and writes column
 * sums into the grid's last row. The blnGridChanged flag keeps CellValueChanged from recalculating
 * while FillGv fills the grid. SelectedId, EditId, SalesAccId, tempObjlstInvoiceTran and MaxNo are
 * read during Load, and ObjlstInvoiceTran and CancelFlag hold the outcome once the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using MySql.Data.MySqlClient;
using Weldano;
using System.Reflection;

namespace ABM_6.Forms.Process
{
    public partial class frmPendingMaterialJobIn : Form
    {
        public frmPendingMaterialJobIn()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Result of Save: built anew on each Save that passes its check, with one entry per data
        /// row whose Total is above 0; Cancel leaves it as it was.
        /// </summary>
        public List<JobworkTransaction> ObjlstInvoiceTran = new List<JobworkTransaction>();
        /// <summary>
        /// Entries from an earlier pass, which FillGv matches to rows by item id, process type and
        /// serial number to refill amounts and to fill the Current column; a null list skips that
        /// whole step.
        /// </summary>
        public List<JobworkTransaction> tempObjlstInvoiceTran = new List<JobworkTransaction>();
        public int ItemId = 0;
        /// <summary>
        /// False while FillGv writes cells, so CellValueChanged does not recalculate for each
        /// programmatic write; Load and chkReturn_CheckedChanged set it true after FillGv returns.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Compared with Program.oGlobal.LastProcess in FillGv; when the two are equal, only rows
        /// with process type 'Top' are listed.
        /// </summary>
        public long SalesAccId = 0;
        public string EditId = "";
        public string SelectedId = "";
        public string SaveFlag = "";
        public string Flag = "N";
        public string SrNo = "";
        public string ItemName = "";
        public string strCut = "";
        public string dblPcs = "";
        /// <summary>
        /// Becomes "T" only through Cancel, which Esc also reaches through CancelButton; Save and
        /// other ways of closing leave it "N".
        /// </summary>
        public string CancelFlag = "N";
        /// <summary>
        /// Written as text into every row's SrNo column by Grid_Calculation, and from there into
        /// RefSrNo on Save.
        /// </summary>
        public Int32 MaxNo = 1;

        #region Form Events

        private void frmJonInManufacturing2_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                // Esc clicks btnCancel, so pressing it also sets CancelFlag.
                this.CancelButton = btnCancel;
                // FillGv leaves blnGridChanged false, so edits start to recalculate only once the
                // next line turns it on.
                FillGv();
                blnGridChanged = true;
                // Overrides the purple set in the designer.
                lblNote.ForeColor = Color.Red;
            }
            catch (Exception EX)
            {
                // Every handler in this form reports errors this way: the message and its source
                // are shown in a box and written to the exception log, and nothing is rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called only from FillGv, before the data source is bound.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Clearing first means each FillGv call, including the one from the return
                // checkbox, starts from the column layout alone instead of adding to old columns.
                dataGridView1.Columns.Clear();
                // Replaces the designer's FullRowSelect so single cells can be entered and edited,
                // which the per-cell rules in CellEnter depend on.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // Column names and order come from the layout named "PendingMaterialJOB"; every
                // column name this form reads, such as SR_Cut, Total or Faint, has to exist there
                // or the lookups fail into the catch blocks.
                AmiGridView.SetGridViewList("PendingMaterialJOB", ref dataGridView1);
                dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGv()
        {
            try
            {
                // Subquery A lists the JO rows of the selected entry with item name, unit and the
                // quantities sent out. Subquery B sums the metres of rows that refer back to a JO
                // entry at level 0 with an empty job type. The left join keeps A rows that have no
                // use, and ifnull turns their Used into 0. Example: OutMtrs 100 with 30 used
                // elsewhere gives Pending 70.
                string strSql = "";
                strSql = strSql + " select A.*,ifnull(B.Used,0)  Used , (A.OutMtrs - ifnull(B.Used,0) ) Pending  " + "\r\n";
                strSql = strSql + " from ( select SR.*,I.IM_ItemName ItemName,UM.UM_Unit Unit ,SR_Mtrs OutMtrs ,SR_Qty OutQty  " + "\r\n";
                strSql = strSql + " from stock_reference SR,items I ,unit_master UM" + "\r\n";
                strSql = strSql + " where SR_Type = 'JO' and SR.SR_ItemId = I.IM_ItemId  and UM.UM_Id = SR.SR_UnitId " + "\r\n";
                strSql = strSql + " and SR_Id = @SelectedId  " + "\r\n";
                // The 'Top' filter applies only when the account is the last process.
                if (SalesAccId == Program.oGlobal.LastProcess)
                {
                    strSql = strSql + " and SR_ProcessType = 'Top'  " + "\r\n";
                }

                
                strSql = strSql + "  ) A   left join  " + "\r\n";

                strSql = strSql + " (select sum(SR_Mtrs) Used,SR_RefId RefId ,SR_ItemId ItemId   ,SR_SerialNo SrNo    " + "\r\n";
                strSql = strSql + " from stock_reference SR " + "\r\n";
                // Leaving out @EditId stops the entry being edited from lowering its own pending
                // amount.
                strSql = strSql + " where SR_RefType = 'JO' and SR_Level = 0 and SR_JobType = ''  and SR_Id != @EditId" + "\r\n";

                strSql = strSql + " group by SR_RefId,SR_ItemId,SR_SerialNo) B  " + "\r\n";

                // Use is matched per source entry, item and serial number, so two lines of the
                // same item with different serial numbers keep separate totals.
                strSql = strSql + " on A.SR_Id = B.RefId and A.SR_ItemId = B.ItemId  and A.Sr_SrNo = B.SrNo    " + "\r\n";

                MySqlDataAdapter adapter;
                cn = Program.MyCmp2.ConnectForReader(0);
                DataTable dt = new DataTable();
                adapter = new MySqlDataAdapter(strSql, cn);
                // Both ids are passed as parameters and are not joined into the SQL text.
                adapter.SelectCommand.Parameters.AddWithValue("@SelectedId", SelectedId);
                adapter.SelectCommand.Parameters.AddWithValue("@EditId", EditId);
                adapter.Fill(dt);
                // Kept false so the cell writes below do not each trigger Grid_Calculation; it is
                // called once at the end instead.
                blnGridChanged = false;
                AddColumns();
                // With auto generation off, only the layout's columns appear; other query fields
                // stay in the table without a grid column.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // For a return every cut becomes 1 and the loaded value is overwritten.
                    // Otherwise only a missing or empty cut is set to 1, so Mtrs = Cut × Qty does
                    // not start at 0 because of a blank cut.
                    if (chkReturn.Checked)
                    {
                        dataGridView1["SR_Cut", i].Value = "1";
                    }
                    else
                    {
                        if (!(dataGridView1["SR_Cut", i].Value != null && dataGridView1["SR_Cut", i].Value.ToString() != ""))
                        {
                            dataGridView1["SR_Cut", i].Value = "1";
                        }
                    }
                    // Column 0 is the selection box; every row starts ticked, and Save writes its
                    // state out as Extra3.
                    dataGridView1[0, i].Value = true;
                }

                if (!(tempObjlstInvoiceTran == null))
                {
                    // Stops before the last row, which Grid_Calculation uses for totals.
                    for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {
                        Double dblCurrent = 0.0;
                        Double dblOut = Convert.ToDouble(dataGridView1["OutMtrs", i].Value.ToString());
                        Double dblUsed = Convert.ToDouble(dataGridView1["Used", i].Value.ToString());
                        // Pink marks the five columns that CellEnter makes editable.
                        dataGridView1["Faint", i].Style.BackColor = Color.Pink;
                        dataGridView1["Qty", i].Style.BackColor = Color.Pink;
                        dataGridView1["Rnd", i].Style.BackColor = Color.Pink;
                        dataGridView1["Damage", i].Style.BackColor = Color.Pink;
                        dataGridView1["DPcs", i].Style.BackColor = Color.Pink;
                        string strItemId = dataGridView1["SR_ItemId", i].Value.ToString();
                        string strProcess = dataGridView1["SR_ProcessType", i].Value.ToString();
                        string strSrNo = dataGridView1["SR_SrNo", i].Value.ToString();
                        // Checks every earlier entry, and a row can match more than one of them.
                        for (int j = 0; j < tempObjlstInvoiceTran.Count; j++)
                        {
                            if (strItemId == tempObjlstInvoiceTran[j].ItemId__IT_ItemId.ToString() &&
                                strProcess == tempObjlstInvoiceTran[j].Desc4__IT_Desc4 &&
                           strSrNo == tempObjlstInvoiceTran[j].SrNo__IT_SrNo.ToString())
                            {
                                // The entered amounts and the ticked state are copied back only
                                // when the entry's Flag equals the row's serial number, but the
                                // metres below are counted either way.
                                if (strSrNo == tempObjlstInvoiceTran[j].Flag__IT_Flag.ToString())
                                {
                                    dataGridView1["Rnd", i].Value = tempObjlstInvoiceTran[j].ThreeXL__IT_3XL.ToString();
                                    dataGridView1["Faint", i].Value = tempObjlstInvoiceTran[j].FourXL__IT_4XL.ToString();
                                    dataGridView1["Damage", i].Value = tempObjlstInvoiceTran[j].XL__IT_XL.ToString();
                                    dataGridView1["DPcs", i].Value = tempObjlstInvoiceTran[j].TwoXL__IT_2XL.ToString();
                                    dataGridView1[0, i].Value = true;
                                    // An entry saved with Extra3 "0" was unticked, so its row is
                                    // unticked again.
                                    if(tempObjlstInvoiceTran[j].Extra3__IT_Extra3 == "0")
                                    {
                                        dataGridView1[0, i].Value = false;
                                    }
                                    // Sky blue marks rows refilled from an earlier entry.
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSkyBlue;

                                }
                                else
                                {
                                }
                                // This addition runs for every matching entry, so each entry adds
                                // its metres once.
                                dblCurrent = dblCurrent + tempObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                            }
                        }
                        // Current holds the metres already taken by earlier entries, and Pending
                        // is lowered by it. Example: OutMtrs 100, Used 30 and Current 20 give
                        // Pending 50.
                        dataGridView1["Current", i].Value = dblCurrent.ToString();
                        dataGridView1["Pending", i].Value = dblOut - dblUsed - dblCurrent;

                        // Set after the sky blue, so a row with nothing left shows green even when
                        // it was refilled; the test is exact equality with 0.
                        if (dblOut - dblUsed - dblCurrent == 0)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                        }



                    }
                }
                // Grid_Calculation runs once here with the flag still false, and Load or the
                // checkbox handler turns the flag on afterwards.
                blnGridChanged = false;
                Grid_Calculation();
                // Moves the current cell to column index 9 of the first row.
                dataGridView1.CurrentCell = dataGridView1[9, 0];
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Button Event

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
              
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Double dblMtrs = 0;
                // The last row holds the column sums, so its Mtrs is the total of Cut × Qty over
                // all rows. Example: if only Damage is filled in, the sum is 0 and Save stops with
                // the message, keeping the form open.
                if (dataGridView1["Mtrs", (dataGridView1.Rows.Count - 1)].Value != null && dataGridView1["Mtrs", (dataGridView1.Rows.Count - 1)].Value.ToString() != "")
                {
                    dblMtrs = Convert.ToDouble(dataGridView1["Mtrs", (dataGridView1.Rows.Count - 1)].Value.ToString());
                }
                if (dblMtrs == 0)
                {
                    MessageBox.Show("Add New Cut And Mtrs");
                    return;
                }

                // A new list each time, so a Save that passes the check drops whatever an earlier
                // Save stored.
                ObjlstInvoiceTran = new List<JobworkTransaction>();
                // Skips the totals row.
                for (int i = 0; i < (dataGridView1.Rows.Count - 1); i++)
                {
                    dblMtrs = 0;
                    if (dataGridView1["Mtrs", i].Value != null && dataGridView1["Mtrs", i].Value.ToString() != "")
                    {
                        dblMtrs = Convert.ToDouble(dataGridView1["Mtrs", i].Value.ToString());
                    }
                    // Rows with zero Mtrs, meaning no Qty or a zero cut, are skipped even when
                    // they carry damage or other amounts.
                    if (dblMtrs == 0)
                    { }
                    else
                    {
                        JobworkTransaction objTran = new JobworkTransaction();
                        // int.Parse throws on a blank or non-numeric id or serial number; the
                        // catch block then reports it and Close is never reached.
                        objTran.ItemId__IT_ItemId = int.Parse(dataGridView1["SR_ItemId", i].Value.ToString());
                        objTran.SrNo__IT_SrNo = int.Parse(dataGridView1["SR_SrNo", i].Value.ToString());
                        objTran.ItemName = dataGridView1["ItemName", i].Value.ToString();
                        objTran.RefType__IT_RefType = dataGridView1["SR_Type", i].Value.ToString();

                        // Each optional column is copied only when it holds non-empty text;
                        // otherwise the field keeps the value the new object starts with.
                        if (dataGridView1["SR_Rate", i].Value != null && dataGridView1["SR_Rate", i].Value.ToString() != "")
                        {
                            objTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1["SR_Rate", i].Value.ToString());
                        }
                        if (dataGridView1["Mtrs", i].Value != null && dataGridView1["Mtrs", i].Value.ToString() != "")
                        {
                            // The row's Mtrs (Cut × Qty) is stored as InvQty, while its Total is
                            // stored as Mtrs further down.
                            objTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1["Mtrs", i].Value.ToString());
                        }
                        if (dataGridView1["SR_Cut", i].Value != null && dataGridView1["SR_Cut", i].Value.ToString() != "")
                        {
                            objTran.Cut__IT_Cut = Convert.ToDouble(dataGridView1["SR_Cut", i].Value.ToString());
                        }
                        if (dataGridView1["Qty", i].Value != null && dataGridView1["Qty", i].Value.ToString() != "")
                        {
                            objTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1["Qty", i].Value.ToString());
                        }
                        if (dataGridView1["Damage", i].Value != null && dataGridView1["Damage", i].Value.ToString() != "")
                        {
                            objTran.XL__IT_XL = Convert.ToDouble(dataGridView1["Damage", i].Value.ToString());
                        }
                        if (dataGridView1["DPcs", i].Value != null && dataGridView1["DPcs", i].Value.ToString() != "")
                        {
                            objTran.TwoXL__IT_2XL = Convert.ToDouble(dataGridView1["DPcs", i].Value.ToString());
                        }
                        if (dataGridView1["Rnd", i].Value != null && dataGridView1["Rnd", i].Value.ToString() != "")
                        {
                            objTran.ThreeXL__IT_3XL = Convert.ToDouble(dataGridView1["Rnd", i].Value.ToString());
                        }
                        if (dataGridView1["Faint", i].Value != null && dataGridView1["Faint", i].Value.ToString() != "")
                        {
                            objTran.FourXL__IT_4XL = Convert.ToDouble(dataGridView1["Faint", i].Value.ToString());
                        }
                        if (dataGridView1["Total", i].Value != null && dataGridView1["Total", i].Value.ToString() != "")
                        {
                            // Total is the Grid_Calculation sum of Mtrs, Faint, Rnd, Damage and
                            // DPcs × Cut.
                            objTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1["Total", i].Value.ToString());
                        }
                        if (dataGridView1["SrNo", i].Value != null && dataGridView1["SrNo", i].Value.ToString() != "")
                        {
                            // SrNo holds MaxNo, written there by Grid_Calculation.
                            objTran.RefSrNo__IT_RefSrNo = Convert.ToInt32(dataGridView1["SrNo", i].Value.ToString());
                        }
                        if (dataGridView1["SR_ProcessType", i].Value != null && dataGridView1["SR_ProcessType", i].Value.ToString() != "")
                        {
                            objTran.Desc4__IT_Desc4 = dataGridView1["SR_ProcessType", i].Value.ToString();
                        }
                        if (dataGridView1["SR_Level", i].Value != null && dataGridView1["SR_Level", i].Value.ToString() != "")
                        {
                            // The SR_Level value from the query is stored as SerialNo.
                            objTran.SerialNo__IT_SerialNo = Convert.ToInt32(dataGridView1["SR_Level", i].Value.ToString());
                        }
                        if (dataGridView1["SR_UnitId", i].Value != null && dataGridView1["SR_UnitId", i].Value.ToString() != "")
                        {
                            objTran.UnitId__IT_UnitId = Convert.ToInt32(dataGridView1["SR_UnitId", i].Value.ToString());
                        }
                        if (dataGridView1["Unit", i].Value != null && dataGridView1["Unit", i].Value.ToString() != "")
                        {
                            objTran.Unit = dataGridView1["Unit", i].Value.ToString();
                        }
                        if (dataGridView1["SR_Color", i].Value != null && dataGridView1["SR_Color", i].Value.ToString() != "")
                        {
                            objTran.Color__IT_Color = dataGridView1["SR_Color", i].Value.ToString();
                        }
                        if (dataGridView1["SR_Remarks", i].Value != null && dataGridView1["SR_Remarks", i].Value.ToString() != "")
                        {
                            objTran.Remark1__IT_Remark1 = dataGridView1["SR_Remarks", i].Value.ToString();
                        }

                        // Starts at "0" and becomes "1" only when the selection box reads true;
                        // FillGv reads this back to untick rows.
                        objTran.Extra3__IT_Extra3 = "0";
                        if (dataGridView1[0, i].Value!=null && dataGridView1[0, i].Value.ToString()!="")
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value.ToString()))
                            {
                                objTran.Extra3__IT_Extra3 = "1";
                            }
                        }

                        // Every entry from one Save carries the same return marker, "T" or "F",
                        // taken from the checkbox at that moment.
                        if(chkReturn.Checked)
                        {
                            objTran.StockRemarks__IT_StockRemarks = "T";
                        }
                        else
                        {
                            objTran.StockRemarks__IT_StockRemarks = "F";
                        }
                        
                        
                        // Only rows with a positive total are kept, after the Mtrs check above has
                        // already passed.
                        if (objTran.Mtrs__IT_Mtrs > 0)
                        {
                            ObjlstInvoiceTran.Add(objTran);
                        }

                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // Closing here leaves CancelFlag at "N", which is how a Save is told apart from
                // Cancel.
                this.Close();
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Sets the flag only; ObjlstInvoiceTran keeps whatever it held before.
                CancelFlag = "T";
                this.Close();
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int intTotalRows = this.dataGridView1.Rows.Count;
            int intCol = e.ColumnIndex;
            int intRow = e.RowIndex;
            // Makes the whole grid read-only, and the branch below lifts this only for column 0
            // and the five entry columns on data rows. As a result the totals row and computed
            // columns such as Mtrs, Total and Pending cannot be typed into.
            this.dataGridView1.ReadOnly = true;
            if (intRow == intTotalRows - 1)
            {
            }
            else if (e.ColumnIndex == 0 ||
                this.dataGridView1.Columns[intCol].Name == "Damage" ||
                this.dataGridView1.Columns[intCol].Name == "Qty" ||
                this.dataGridView1.Columns[intCol].Name == "Rnd" ||
                this.dataGridView1.Columns[intCol].Name == "DPcs" ||
                this.dataGridView1.Columns[intCol].Name == "Faint" )
            {
                this.dataGridView1.ReadOnly = false;
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The KeyPress handler is detached and attached again each time an editing control is
            // shown. The grid reuses its editing controls, so this keeps a single handler attached.
            e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
            e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
        }

        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                Int32 colCheckDigit = dataGridView1.CurrentCell.ColumnIndex;
                string strColumnName = dataGridView1.Columns[colCheckDigit].Name;
                // Keeps only digits, backspace (8) and '.' (46) and swallows every other key; the
                // same rule holds in every editable column.
                if (!char.IsDigit(e.KeyChar) && !(Convert.ToInt32(e.KeyChar) == 8) && !(Convert.ToInt32(e.KeyChar) == 46))
                {
                    e.Handled = true;
                }
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Recalculates on every cell change once loading has finished, while the flag blocks
            // it during FillGv.
            if (blnGridChanged)
            {
                Grid_Calculation();
            }
        }

        public void Grid_Calculation()
        {
            try
            {
                Int32 i = 0;
                Double sumOutMtrs = 0;
                Double sumUsed = 0;
                Double sumPending = 0;
                Double sumQty = 0;
                Double sumMtrs = 0;
                Double sumThreeXl = 0;
                Double sumFourXL = 0;
                Double sumDamage = 0;
                Double sumTwoXL = 0;
                Double sumTotal = 0;

                // Goes through data rows only, and the last row receives the sums after the loop.
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    Double dblOutMtrs = 0;
                    Double dblUsed = 0;
                    Double dblPending = 0;
                    Double dblCut = 0;
                    Double dblMtrs = 0;
                    Double dblQty = 0;
                    Double dblThreeXL = 0;
                    Double dblFourXL = 0;
                    Double dblDamage = 0;
                    Double dblTwoXL = 0;
                    Double dblTotal = 0;

                    if (dataGridView1["OutMtrs", i].Value != null && dataGridView1["OutMtrs", i].Value.ToString() != "")
                    {
                        dblOutMtrs = Convert.ToDouble(dataGridView1["OutMtrs", i].Value.ToString());
                    }
                    if (dataGridView1["Used", i].Value != null && dataGridView1["Used", i].Value.ToString() != "")
                    {
                        dblUsed = Convert.ToDouble(dataGridView1["Used", i].Value.ToString());
                    }
                    // Pending is read from the grid, so it already includes the Current reduction
                    // made by FillGv.
                    if (dataGridView1["Pending", i].Value != null && dataGridView1["Pending", i].Value.ToString() != "")
                    {
                        dblPending = Convert.ToDouble(dataGridView1["Pending", i].Value.ToString());
                    }
                    if (dataGridView1["SR_Cut", i].Value != null &&
                            dataGridView1["SR_Cut", i].Value.ToString().Trim() != "")
                    {
                        dblCut = Convert.ToDouble(dataGridView1["SR_Cut", i].Value.ToString());
                    }
                    if (dataGridView1["Qty", i].Value != null &&
                            dataGridView1["Qty", i].Value.ToString().Trim() != "")
                    {
                        dblQty = Convert.ToDouble(dataGridView1["Qty", i].Value.ToString());
                    }
                    // Example: cut 1.5 and Qty 10 give Mtrs 15.
                    dblMtrs = dblCut * dblQty;
                    dblMtrs = Math.Round(dblMtrs, 2);
                    dataGridView1["Mtrs", i].Value = dblMtrs.ToString();

                    if (dataGridView1["Rnd", i].Value != null &&
                            dataGridView1["Rnd", i].Value.ToString().Trim() != "")
                    {
                        dblThreeXL = Convert.ToDouble(dataGridView1["Rnd", i].Value.ToString());
                    }
                    if (dataGridView1["Faint", i].Value != null &&
                            dataGridView1["Faint", i].Value.ToString().Trim() != "")
                    {
                        dblFourXL = Convert.ToDouble(dataGridView1["Faint", i].Value.ToString());
                    }

                    if (dataGridView1["DPcs", i].Value != null &&
                            dataGridView1["DPcs", i].Value.ToString().Trim() != "")
                    {
                        dblTwoXL = Convert.ToDouble(dataGridView1["DPcs", i].Value.ToString());
                    }
                    if (dataGridView1["Damage", i].Value != null &&
                            dataGridView1["Damage", i].Value.ToString().Trim() != "")
                    {
                        dblDamage = Convert.ToDouble(dataGridView1["Damage", i].Value.ToString());
                    }
                    // DPcs is a piece count that the cut turns into metres; cut 1.5 and DPcs 2 add
                    // 3. With Faint 1, Rnd 0.5 and Damage 0 on the row above, Total is 15 + 1 +
                    // 0.5 + 0 + 3 = 19.5.
                    Double dblTwoX = dblTwoXL * dblCut;
                    dblTwoX = Math.Round(dblTwoX, 2);
                    dblTotal = dblMtrs + dblFourXL + dblThreeXL + dblDamage + dblTwoX;
                    dataGridView1["Total", i].Value = dblTotal.ToString();

                    // Every row gets the same number.
                    dataGridView1["SrNo", i].Value = MaxNo.ToString();

                    // When the entered total goes above the pending metres, all entered quantities
                    // on the row are reset to 0, and the row's computed values are cleared so the
                    // sums do not include the rejected values.
                    if (dblPending < dblTotal)
                    {
                        // Example: with Pending 18, the total of 19.5 above sends the row back to
                        // zeros, while a total exactly equal to Pending is kept.
                        dataGridView1["Qty", i].Value = "0";
                        dataGridView1["Rnd", i].Value = "0";
                        dataGridView1["Faint", i].Value = "0";
                        dataGridView1["Damage", i].Value = "0";
                        dataGridView1["DPcs", i].Value = "0";
                        dblQty = 0; dblMtrs = 0; dblThreeXL = 0; dblFourXL = 0; dblDamage = 0; dblTwoXL = 0; dblTotal = 0;
                        dataGridView1["Mtrs", i].Value = "0";
                        dataGridView1["Total", i].Value = "0";
                    }

                    // The DPcs sum adds piece counts, whereas sumTotal includes their metres.
                    sumOutMtrs = sumOutMtrs + dblOutMtrs;
                    sumUsed = sumUsed + dblUsed;
                    sumPending = sumPending + dblPending;
                    sumMtrs = sumMtrs + dblMtrs;
                    sumFourXL = sumFourXL + dblFourXL;
                    sumThreeXl = sumThreeXl + dblThreeXL;
                    sumDamage = sumDamage + dblDamage;
                    sumTwoXL = sumTwoXL + dblTwoXL;
                    sumTotal = sumTotal + dblTotal;
                    sumQty = sumQty + dblQty;


                }
                // Sums go into the last row, and Save reads its Mtrs to decide whether anything
                // was entered.
                dataGridView1["OutMtrs", dataGridView1.Rows.Count - 1].Value = sumOutMtrs.ToString();
                dataGridView1["Used", dataGridView1.Rows.Count - 1].Value = sumUsed.ToString();
                dataGridView1["Pending", dataGridView1.Rows.Count - 1].Value = sumPending.ToString();
                dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = sumMtrs.ToString();
                dataGridView1["Qty", dataGridView1.Rows.Count - 1].Value = sumQty.ToString();
                dataGridView1["Faint", dataGridView1.Rows.Count - 1].Value = sumFourXL.ToString();
                dataGridView1["Rnd", dataGridView1.Rows.Count - 1].Value = sumThreeXl.ToString();
                dataGridView1["DPcs", dataGridView1.Rows.Count - 1].Value = sumTwoXL.ToString();
                dataGridView1["Damage", dataGridView1.Rows.Count - 1].Value = sumDamage.ToString();
                dataGridView1["Total", dataGridView1.Rows.Count - 1].Value = sumTotal.ToString();

                // The totals row takes its colours from the shared settings on Program.
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcsNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtPcsNo_Leave(object sender, EventArgs e)
        {
            // Uses the same guarded recalculation as CellValueChanged.
            if (blnGridChanged)
            {
                Grid_Calculation();
            }
        }

        private void chkReturn_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the grid from the database, so typed values that are not in
            // tempObjlstInvoiceTran are replaced and cuts are reset by the rule in FillGv.
            FillGv();
            // Set after FillGv because FillGv returns with it false.
            blnGridChanged = true;
        }
    }
}
