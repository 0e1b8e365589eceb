/*
 * Shows, for one 'JO' stock reference, how many metres of each item went out, how many other
 * records have already used, and how many remain, and lets the user enter cut, piece and loss
 * figures for each item against that balance. Load and FillGv read the public fields (SelectedId,
 * EditId, ItemName, dblPcs, Flag, SrNo, MaxNo and tempObjlstInvoiceTran), so these must be set
 * before the form loads. FillGv queries the balances and restores earlier entries, and
 * Grid_Calculation works out each row's metres and total and writes column totals into the last
 * grid row. Edits to the grid's cells and leaving the Pcs box run the calculation again once Load
 * has switched blnGridChanged on. Save turns each row with a positive total into a
 * JobworkTransaction in ObjlstInvoiceTran and closes; Cancel sets CancelFlag to "T" and closes.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using MySql.Data.MySqlClient;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Process
{
    public partial class frmPendinMaterialJobwise : Form
    {

        /// <summary>
        /// Only btnSave_Click fills this, and it replaces the list with a new one each time; the
        /// list holds one entry per grid row whose Total is above zero.
        /// </summary>
        public List<ABM6_Invoice.Defination.JobworkTransaction> ObjlstInvoiceTran = new List<ABM6_Invoice.Defination.JobworkTransaction>();
        /// <summary>
        /// FillGv reads these earlier entries to prefill the grid; it matches them to rows by
        /// ItemId__IT_ItemId and, when Flag is not "N", also compares Flag__IT_Flag with SrNo.
        /// </summary>
        public List<ABM6_Invoice.Defination.JobworkTransaction> tempObjlstInvoiceTran = new List<ABM6_Invoice.Defination.JobworkTransaction>();
        public long ItemId = 0;
        /// <summary>
        /// Gate for recalculation from CellValueChanged and txtPcsNo_Leave. FillGv keeps it false
        /// while it binds and computes, and Load sets it true only after FillGv, so loading does
        /// not set off nested recalculations.
        /// </summary>
        bool blnGridChanged = false;

        public string EditId = "";
        public string SelectedId = "";
        public string SaveFlag = "";
        /// <summary>
        /// "N" makes every matching earlier entry count toward Current. Any other value makes
        /// FillGv put the entry whose Flag__IT_Flag equals SrNo back into the editable cells and
        /// count only the other entries.
        /// </summary>
        public string Flag = "N";
        public string SrNo = "";
        public string ItemName = "";
        /// <summary>
        /// Load puts this text in txtPcsNo. Grid_Calculation copies it into every row's Pcs cell
        /// and parses it, so it must read as a number.
        /// </summary>
        public string dblPcs = "";
        /// <summary>
        /// Only btnCancel_Click sets this to "T", so code that reads the form after it closes can
        /// tell a cancel from a save.
        /// </summary>
        public string CancelFlag = "N";
        /// <summary>
        /// Grid_Calculation writes this into the SrNo cell of every row, and btnSave_Click stores
        /// it in Flag__IT_Flag.
        /// </summary>
        public int MaxNo = 1;

        private string LogMessage;
        private MySqlConnection cn;
        public frmPendinMaterialJobwise()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Order matters here. The text boxes are filled before FillGv because Grid_Calculation
        /// reads txtPcsNo, and blnGridChanged is switched on only after the grid is loaded.
        /// </summary>
        private void frmPendinMaterialJobwise_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                // With CancelButton set, the Esc key clicks btnCancel, so pressing Esc also sets
                // CancelFlag to "T".
                CancelButton = btnCancel;

                txtItemNane.Text = ItemName;
                txtPcsNo.Text = dblPcs;

                FillGv();


                blnGridChanged = true;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the existing columns first so a repeated call does not add a second set, then
        /// builds the columns from the grid layout named "PendingMaterialJOB". FillGv and
        /// Grid_Calculation index cells by column name, and a name that layout does not supply
        /// throws when it is first used, which the callers' catch blocks report.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                // Replaces the designer's FullRowSelect so that single cells can be selected and
                // edited.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;


                Weldano.AmiGridView.SetGridViewList("PendingMaterialJOB", ref dataGridView1);


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Header colours are read from the colours INI as ARGB integers, with the given default
        /// strings as fallbacks. The Text0 colours have no fallback, so if int.Parse cannot read
        /// the stored value it throws, and the method stops after the header styles are already
        /// set.
        /// </summary>
        public void Set_Grid()
        {
            try
            {
                // Allowing added rows keeps a trailing row at the bottom. FillGv, Grid_Calculation
                // and btnSave_Click treat that row as the totals row by skipping or addressing
                // Rows.Count - 1.
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToResizeColumns = true;
                dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 10.0F, FontStyle.Regular);
                dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
                dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView1.RowHeadersVisible = false;
                dataGridView1.EnableHeadersVisualStyles = false;
                dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "GridView", "HeaderBackColor", "-2562824")));
                dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "GridView", "HeaderForeColor", "-16777216")));

                Color GridViewForeColor = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "Text0", "ForeColor")));
                Color GridViewBackColor = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "Text0", "BackColor")));


                dataGridView1.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.0F, FontStyle.Regular);
                dataGridView1.DefaultCellStyle.ForeColor = GridViewForeColor;

                dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.DefaultCellStyle.SelectionBackColor = AmiTheme.GridViewSelectionBackColor;
                dataGridView1.DefaultCellStyle.SelectionForeColor = AmiTheme.GridViewSelectionForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the balance for each item, then changes the Current and Pending values for each
        /// data row using tempObjlstInvoiceTran, and ends with one Grid_Calculation pass. Every
        /// step is inside the try, so an error shows a message and leaves the grid as far as it
        /// got.
        /// </summary>
        public void FillGv()
        {
            try
            {
                string StrSql = "";
                StrSql = "";
                // The Pending worked out here is OutMtrs minus Used. The loop below replaces it
                // with a value that also subtracts this form's earlier entries.
                StrSql = StrSql + " select A.*,ifnull(B.Used,0)  Used , (A.OutMtrs - ifnull(B.Used,0) ) Pending  " + Environment.NewLine;
                StrSql = StrSql + " from ( select SR.*,I.IM_ItemName ItemName ,sum(SR_Mtrs) OutMtrs  " + Environment.NewLine;
                StrSql = StrSql + " from stock_reference SR,items I " + Environment.NewLine;
                StrSql = StrSql + " where SR_Type = 'JO' and SR.SR_ItemId = I.IM_ItemId  " + Environment.NewLine;
                StrSql = StrSql + " and SR_Id = @SelectedId  " + Environment.NewLine;
                // Grouping by SR_ItemId gives one row per item with its SR_Mtrs summed into
                // OutMtrs. The ungrouped SR.* columns, such as SR_Rate and SR_Type, come from a
                // row of each group.
                StrSql = StrSql + "  group by SR_ItemId ) A   left join  " + Environment.NewLine;
                StrSql = StrSql + " (select sum(SR_Mtrs) Used,SR_RefId RefId ,SR_ItemId ItemId  " + Environment.NewLine;
                StrSql = StrSql + " from stock_reference SR " + Environment.NewLine;
                // B sums the metres of rows that point back at a reference (SR_RefType 'JO',
                // SR_RefId), leaving out rows whose SR_Id is @EditId. The left join on SR_Id and
                // item keeps items with no usage, and ifnull makes their Used 0.
                StrSql = StrSql + " where SR_RefType = 'JO' and SR_Id != @EditId group by SR_RefId,SR_ItemId) B  " + Environment.NewLine;
                StrSql = StrSql + " on A.SR_Id = B.RefId and A.SR_ItemId = B.ItemId " + Environment.NewLine;


                cn = Program.MyCmp2.ConnectForReader(0);
                System.Data.DataTable dt = new DataTable();
                MySql.Data.MySqlClient.MySqlDataAdapter adp = new MySqlDataAdapter(StrSql, cn);
                // Both ids are sent as command parameters rather than written into the SQL text.
                adp.SelectCommand.Parameters.AddWithValue("@SelectedId", SelectedId);
                adp.SelectCommand.Parameters.AddWithValue("@EditId", EditId);
                adp.Fill(dt);

                // Switched off so that the CellValueChanged events raised by binding and by the
                // prefill writes below do not run Grid_Calculation part way through.
                blnGridChanged = false;
                AddColumns();

                // With auto-generation off, the grid shows only the columns that AddColumns
                // created.
                this.dataGridView1.AutoGenerateColumns = false;
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                if (tempObjlstInvoiceTran != null)
                {
                    // The last row is skipped here and in every row loop of this form because it
                    // is the totals row that Grid_Calculation fills.
                    for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {
                        double Current = 0;
                        double OutMtrs = Convert.ToDouble(dataGridView1["OutMtrs", i].Value.ToString());
                        double Used = Convert.ToDouble(dataGridView1["Used", i].Value.ToString());

                        // Pink marks the five columns that dataGridView1_CellEnter makes editable.
                        dataGridView1["Faint", i].Style.BackColor = Color.Pink;
                        dataGridView1["Cut", i].Style.BackColor = Color.Pink;
                        dataGridView1["Rnd", i].Style.BackColor = Color.Pink;
                        dataGridView1["Damage", i].Style.BackColor = Color.Pink;
                        dataGridView1["DPcs", i].Style.BackColor = Color.Pink;

                        string strCode = dataGridView1["SR_ItemId", i].Value.ToString();


                        for (int ii = 0; ii < tempObjlstInvoiceTran.Count; ii++)
                        {
                            if (strCode == tempObjlstInvoiceTran[ii].ItemId__IT_ItemId.ToString())
                            {

                                // For example, with Flag "Y" and SrNo "2", an entry for this item
                                // with Flag__IT_Flag 2 goes back into the editable cells for
                                // editing, while entries 1 and 3 add their metres to Current. With
                                // Flag "N", every matching entry adds its metres to Current.
                                if ((Flag != "N"))
                                {
                                    if (SrNo == tempObjlstInvoiceTran[ii].Flag__IT_Flag.ToString())
                                    {
                                        dataGridView1["Cut", i].Value = tempObjlstInvoiceTran[ii].S__IT_S.ToString();
                                        dataGridView1["Rnd", i].Value = tempObjlstInvoiceTran[ii].ThreeXL__IT_3XL.ToString();
                                        dataGridView1["Faint", i].Value = tempObjlstInvoiceTran[ii].FourXL__IT_4XL.ToString();
                                        dataGridView1["Damage", i].Value = tempObjlstInvoiceTran[ii].XL__IT_XL.ToString();
                                        dataGridView1["DPcs", i].Value = tempObjlstInvoiceTran[ii].TwoXL__IT_2XL.ToString();
                                        // Sky blue marks a row being edited again; light green,
                                        // below, marks a row that already has entries.
                                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSkyBlue;
                                    }
                                    else
                                        Current = Current + tempObjlstInvoiceTran[ii].Mtrs__IT_Mtrs;
                                }
                                else
                                {
                                    Current = Current + tempObjlstInvoiceTran[ii].Mtrs__IT_Mtrs;
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;

                                }



                            }
                        }
                        // Example: OutMtrs 100, Used 30 and Current 20 give Pending 50.
                        // Grid_Calculation checks a row's Total against this value, not against
                        // the query's Pending.
                        dataGridView1["Current", i].Value = Current.ToString();
                        dataGridView1["Pending", i].Value = OutMtrs - Used - (double)Current;

                    }
                }

                blnGridChanged = false;
                // Called directly, so it runs even with the gate off; the gate stops only the
                // nested runs that its own cell writes would set off.
                Grid_Calculation();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Will not close unless the totals row's Mtrs is non-zero, and then builds
        /// ObjlstInvoiceTran again from the data rows. If a conversion throws, the catch shows the
        /// message and the form stays open, with the list holding the rows built so far.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

               

                double Mtrs = 0;

                // The last row holds column totals, so this tests whether any row has metres at
                // all. If every row was reset to zero by Grid_Calculation, the total is 0 and the
                // message appears.
                if (dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value != null && dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value.ToString() != "")
                {
                    Mtrs = Convert.ToDouble(dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value.ToString());
                }
                if (Mtrs == 0)
                {

                    MessageBox.Show("Add New Cut And Mtrs");
                    return;
                }
               

                ObjlstInvoiceTran = new List<JobworkTransaction>();
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    Mtrs = 0;
                    if (dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value != null && dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value.ToString() != "")
                    {
                        Mtrs = Convert.ToDouble(dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value.ToString());
                    }
                    if (Mtrs == 0)
                    {

                        return;
                    }


                    JobworkTransaction jobworkTransaction = new JobworkTransaction();
                    // int.Parse throws on an empty or non-numeric item id, and the catch below
                    // reports it.
                    jobworkTransaction.ItemId__IT_ItemId = int.Parse(dataGridView1["SR_ItemId", i].Value.ToString());
                    jobworkTransaction.ItemName = dataGridView1["ItemName", i].Value.ToString();
                    jobworkTransaction.RefType__IT_RefType = dataGridView1["SR_Type", i].Value.ToString();

                    if (dataGridView1["SR_Rate", i].Value != null && dataGridView1["SR_Rate", i].Value.ToString() != "")
                        jobworkTransaction.Rate__IT_Rate = Convert.ToDouble(dataGridView1["SR_Rate", i].Value.ToString());

                    if (dataGridView1["Mtrs", i].Value != null && dataGridView1["Mtrs", i].Value.ToString() != "")
                        jobworkTransaction.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1["Mtrs", i].Value.ToString());

                    if (dataGridView1["Cut", i].Value != null && dataGridView1["Cut", i].Value.ToString() != "")
                        jobworkTransaction.Cut__IT_Cut = Convert.ToDouble(dataGridView1["Cut", i].Value.ToString());

                    if (dataGridView1["Pcs", i].Value != null && dataGridView1["Pcs", i].Value.ToString() != "")
                        jobworkTransaction.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1["Pcs", i].Value.ToString());

                    // Cells map to fields as follows: Rnd goes to ThreeXL, Faint to FourXL, DPcs
                    // to TwoXL and Damage to XL. FillGv reads those four fields back into the same
                    // cells.
                    if (dataGridView1["Rnd", i].Value != null && dataGridView1["Rnd", i].Value.ToString() != "")
                        jobworkTransaction.ThreeXL__IT_3XL = Convert.ToDouble(dataGridView1["Rnd", i].Value.ToString());

                    if (dataGridView1["Faint", i].Value != null && dataGridView1["Faint", i].Value.ToString() != "")
                        jobworkTransaction.FourXL__IT_4XL = Convert.ToDouble(dataGridView1["Faint", i].Value.ToString());


                    if (dataGridView1["DPcs", i].Value != null && dataGridView1["DPcs", i].Value.ToString() != "")
                        jobworkTransaction.TwoXL__IT_2XL = Convert.ToDouble(dataGridView1["DPcs", i].Value.ToString());

                    if (dataGridView1["Damage", i].Value != null && dataGridView1["Damage", i].Value.ToString() != "")
                        jobworkTransaction.XL__IT_XL = Convert.ToDouble(dataGridView1["Damage", i].Value.ToString());

                    // Total, not Mtrs, becomes Mtrs__IT_Mtrs, so the figures added on top of the
                    // metres are included. FillGv adds this field to Current for the other entries
                    // of the same item.
                    if (dataGridView1["Total", i].Value != null && dataGridView1["Total", i].Value.ToString() != "")
                        jobworkTransaction.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1["Total", i].Value.ToString());

                    // Grid_Calculation sets the SrNo cell from MaxNo. FillGv compares the stored
                    // value with SrNo when Flag is not "N".
                    if (dataGridView1["SrNo", i].Value != null && dataGridView1["SrNo", i].Value.ToString() != "")
                        jobworkTransaction.Flag__IT_Flag = Convert.ToInt32(dataGridView1["SrNo", i].Value.ToString());



                    // Rows left at zero, including rows reset for asking more than is pending, are
                    // not added.
                    if (jobworkTransaction.Mtrs__IT_Mtrs > 0)
                    {
                        this.ObjlstInvoiceTran.Add(jobworkTransaction);
                    }

                }


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes without changing ObjlstInvoiceTran, so it keeps whatever it held before.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                CancelFlag = "T";
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// ReadOnly applies to the whole grid, so it is set back to true each time a cell is
        /// entered. It is lifted only when the entered cell is in one of the five input columns and
        /// not in the last row, so the totals row can never be edited.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Rows.Count includes the totals row, so LastRow - 1 is the totals row's index.
            int LastRow = dataGridView1.Rows.Count;

            int ColIndex = e.ColumnIndex;
            int RowIndex = e.RowIndex;
            dataGridView1.ReadOnly = true;
            if (RowIndex == LastRow - 1)
            {
                return;
            }

            if (dataGridView1.Columns[ColIndex].Name == "Cut" || dataGridView1.Columns[ColIndex].Name == "Damage" || dataGridView1.Columns[ColIndex].Name == "Rnd" || dataGridView1.Columns[ColIndex].Name == "DPcs" || dataGridView1.Columns[ColIndex].Name == "Faint")
            {

                dataGridView1.ReadOnly = false;
                return;
            }


        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The handler is attached each time an editing control is shown. The grid may reuse
            // the same control, so any earlier attachment is removed first.
            e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
            e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
        }

        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                // CurrentCell is the cell being edited, because this runs only from an editing
                // control's KeyPress.
                int colIndex = dataGridView1.CurrentCell.ColumnIndex;
                string colName = dataGridView1.Columns[colIndex].Name;


                if ((!char.IsDigit(e.KeyChar)) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
                {
                    e.Handled = true;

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
        /// Fires for user edits and also for every cell that Grid_Calculation writes, so with the
        /// gate on, one edit can lead to nested recalculations.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (blnGridChanged == true)
                Grid_Calculation();
        }

        /// <summary>
        /// For each data row, sets Pcs from txtPcsNo, Mtrs to Cut times Pcs, and Total to Mtrs plus
        /// Rnd, Faint, Damage and DPcs times Cut. A row whose Total is more than its Pending is
        /// reset to zero. The column sums are then written into the last row.
        /// </summary>
        public void Grid_Calculation()
        {

            try
            {


                int i = 0;
                double OutMtrs = 0;
                double Used = 0;
                double Pending = 0;
                double Current = 0;
                double FourXL = 0;
                double ThreeXL = 0;
                double TwoXL = 0;
                double XL = 0;
                double Total = 0;
                i = 0;
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {

                    double OutMtrs1 = 0;
                    double Used1 = 0;
                    double Pending1 = 0;
                    double Current1 = 0;
                    double S1 = 0;
                    double Pcs1 = 0;
                    double FourXL1 = 0;
                    double ThreeXL1 = 0;
                    double TwoXL1 = 0;
                    double XL1 = 0;
                    double Total1 = 0;

                    if (dataGridView1["OutMtrs", i].Value != null && dataGridView1["OutMtrs", i].Value.ToString() != "")
                    {
                        OutMtrs1 = Convert.ToDouble(dataGridView1["OutMtrs", i].Value.ToString());
                    }
                    if (dataGridView1["Used", i].Value != null && dataGridView1["Used", i].Value.ToString() != "")
                    {
                        Used1 = Convert.ToDouble(dataGridView1["Used", i].Value.ToString());
                    }
                    if (dataGridView1["Pending", i].Value != null && dataGridView1["Pending", i].Value.ToString() != "")
                    {
                        Pending1 = Convert.ToDouble(dataGridView1["Pending", i].Value.ToString());
                    }

                    dataGridView1["Pcs", i].Value = txtPcsNo.Text.ToString();

                    if (dataGridView1["Cut", i].Value != null && dataGridView1["Cut", i].Value.ToString().Trim() != "")
                    {
                        S1 = Convert.ToDouble(dataGridView1["Cut", i].Value.ToString());
                    }
                    if (dataGridView1["Pcs", i].Value != null && dataGridView1["Pcs", i].Value.ToString().Trim() != "")
                    {
                        Pcs1 = Convert.ToDouble(dataGridView1["Pcs", i].Value.ToString());
                    }

                    // Example: Cut 1.5 and Pcs 10 give Mtrs 15.
                    Current1 = S1 * Pcs1;
                    Current1 = Math.Round(Current1, 2);
                    dataGridView1["Mtrs", i].Value = Current1.ToString();



                    if (dataGridView1["Rnd", i].Value != null && dataGridView1["Rnd", i].Value.ToString().Trim() != "")
                    {
                        ThreeXL1 = Convert.ToDouble(dataGridView1["Rnd", i].Value.ToString());
                    }
                    if (dataGridView1["Faint", i].Value != null && dataGridView1["Faint", i].Value.ToString().Trim() != "")
                    {
                        FourXL1 = Convert.ToDouble(dataGridView1["Faint", i].Value.ToString());
                    }
                    if (dataGridView1["DPcs", i].Value != null && dataGridView1["DPcs", i].Value.ToString().Trim() != "")
                    {
                        TwoXL1 = Convert.ToDouble(dataGridView1["DPcs", i].Value.ToString());
                    }
                    if (dataGridView1["Damage", i].Value != null && dataGridView1["Damage", i].Value.ToString().Trim() != "")
                    {
                        XL1 = Convert.ToDouble(dataGridView1["Damage", i].Value.ToString());
                    }
                    // DPcs is turned into metres by multiplying by Cut, while Rnd, Faint and
                    // Damage are added as they are. Continuing the example, DPcs 3 gives 4.5, and
                    // with Rnd 2, Faint 1 and Damage 0.5 the Total is 15 + 1 + 2 + 0.5 + 4.5 = 23.
                    double TwoXL5 = TwoXL1 * S1;
                    TwoXL5 = Math.Round(TwoXL5, 2);
                    Total1 = Current1 + FourXL1 + ThreeXL1 + XL1 + TwoXL5;
                    dataGridView1["Total", i].Value = Total1.ToString();

                    dataGridView1["SrNo", i].Value = MaxNo.ToString();

                    // When a row asks for more than is pending, its inputs are set back to 0.
                    // These assignments run CellValueChanged again (if it is switched on), which
                    // recalculates the row as zero, and this pass also counts the row as zero in
                    // the totals.
                    if (Pending1 < Total1)
                    {

                        // With Pending 20 and Total 23 from the example, the row is reset. Pcs is
                        // not reset because every pass rewrites it from txtPcsNo.
                        dataGridView1["Cut", i].Value = "0";
                        dataGridView1["Rnd", i].Value = "0";
                        dataGridView1["Faint", i].Value = "0";
                        dataGridView1["Damage", i].Value = "0";
                        dataGridView1["DPcs", i].Value = "0";
                        dataGridView1["Mtrs", i].Value = "0";
                        dataGridView1["Total", i].Value = "0";
                        Current1 = 0;
                        FourXL1 = 0;
                        ThreeXL1 = 0;
                        TwoXL1 = 0;
                        XL1 = 0;
                        Total1 = 0;
                    }

                    // These sums fill the totals row. The DPcs total adds the raw DPcs values, not
                    // DPcs times Cut, and the Mtrs total adds each row's Mtrs after any reset.
                    OutMtrs = OutMtrs + OutMtrs1;
                    Used = Used + Used1;
                    Pending = Pending + Pending1;
                    Current = Current + Current1;
                    FourXL = FourXL + FourXL1;
                    ThreeXL = ThreeXL + ThreeXL1;
                    TwoXL = TwoXL + TwoXL1;
                    XL = XL + XL1;
                    Total = Total + Total1;
                }

                ///Total For OutMtrs

                dataGridView1["OutMtrs", dataGridView1.Rows.Count - 1].Value = OutMtrs.ToString();

                ///Total For Used

                dataGridView1["Used", dataGridView1.Rows.Count - 1].Value = Used.ToString();

                ///Total For Pending 

                dataGridView1["Pending", dataGridView1.Rows.Count - 1].Value = Pending.ToString();

                ///Total For Mtrs

                dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = Current.ToString();



                ///Total For FourXL 

                dataGridView1["Faint", dataGridView1.Rows.Count - 1].Value = FourXL.ToString();


                ///Total For ThreeXL 

                dataGridView1["Rnd", dataGridView1.Rows.Count - 1].Value = ThreeXL.ToString();

                ///Total For TwoXL 

                dataGridView1["DPcs", dataGridView1.Rows.Count - 1].Value = TwoXL.ToString();


                ///Total For XL 

                dataGridView1["Damage", dataGridView1.Rows.Count - 1].Value = XL.ToString();

                ///Total For Total 

                dataGridView1["Total", dataGridView1.Rows.Count - 1].Value = Total.ToString();


                // Styling is applied again after the totals are written, so the row that the other
                // methods skip stays marked.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcsNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A new piece count takes effect when the box loses focus, not on each keystroke. Before
        /// Load finishes, the gate stops this from running.
        /// </summary>
        private void txtPcsNo_Leave(object sender, EventArgs e)
        {
            if (blnGridChanged == true)
                Grid_Calculation();
        }
    }
}
