/*
 * Shows how much of one job-order stock entry is still pending for each item and process type,
 * lets the user enter cut, piece and damage figures against it, and returns the result as a list
 * of JobworkTransaction lines. The caller sets the public fields (SelectedId, EditId, Flag, SrNo,
 * ItemId, ItemName, dblPcs, MaxNo, tempObjlstInvoiceTran) before the form loads, because the Load
 * handler reads them once. Load fills the unit list, then FillGv queries the database, binds the
 * grid and calls Grid_Calculation, which derives Mtrs and Total per row and writes column sums
 * into the last grid row. After loading, cell edits and leaving the Qty box rerun
 * Grid_Calculation, guarded by blnGridChanged. Save turns the grid rows into ObjlstInvoiceTran and
 * closes; Cancel sets CancelFlag to "T" and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Invoice.Defination;
using Weldano;
using ObbeNix;

namespace ABM_6.Forms.Process
{
    public partial class frmJonInManufacturing : Form
    {
        /// <summary>
        /// Holds the text of the most recent error, built by each catch block and then shown and
        /// logged.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Result list for the caller. It is replaced only when Save passes its checks, and then
        /// holds one entry per data row whose Total is above zero.
        /// </summary>
        public List<JobworkTransaction> ObjlstInvoiceTran = new List<JobworkTransaction>();
        /// <summary>
        /// Lines the caller already holds. FillGv matches them to grid rows by item id and process
        /// type, either to preload a line being edited or to count as already used.
        /// </summary>
        public List<JobworkTransaction> tempObjlstInvoiceTran = new List<JobworkTransaction>();
        MySqlConnection cn;
      

        public int ItemId = 0;
        /// <summary>
        /// When true, a cell value change or leaving the Qty box triggers a recalculation. It is
        /// kept false while the grid is being filled and during a recalculation, so the cell writes
        /// made there do not start the calculation again.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// SR_Id of a stock_reference entry whose quantities are left out of the Used sum, so a
        /// line being edited does not count against its own pending quantity.
        /// </summary>
        public string EditId = "";
        /// <summary>
        /// SR_Id of the job-order stock entry whose quantities are loaded into the grid.
        /// </summary>
        public string SelectedId = "";
        public string SaveFlag = "";
        /// <summary>
        /// "N" means a new line: every matching entry in tempObjlstInvoiceTran counts as current
        /// use. Any other value means an edit, where the entry whose Flag equals SrNo is loaded
        /// into the grid instead.
        /// </summary>
        public string Flag = "N";
        public string SrNo = "";
        public string ItemName = "";
        public string dblPcs = "";
        /// <summary>
        /// Set to "T" only by the Cancel button, so the caller can tell a cancelled dialog apart.
        /// </summary>
        public string CancelFlag = "N";
        /// <summary>
        /// Written into the SrNo cell of every data row on each recalculation, and from there into
        /// RefSrNo of each saved line.
        /// </summary>
        public int MaxNo = 1;

        public frmJonInManufacturing()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The order matters here: units are filled before the item is preset, the grid is filled
        /// before blnGridChanged is turned on, so none of the cell writes made during loading
        /// triggers a recalculation.
        /// </summary>
        private void frmJonInManufacturing_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                // Esc now runs btnCancel_Click, so closing with the keyboard also sets CancelFlag.
                this.CancelButton = btnCancel;
                Fill_ComboUnit();

                alstItem.SelText = ItemName;
                alstItem.SelId = ItemId;

                // The designer creates the unit list disabled; it is enabled here once it has been
                // filled.
                cmbUnit.Enabled = true;
                // The quantity passed in by the caller becomes the Pcs value of every row at the
                // next recalculation.
                txtPcsNo.Text = dblPcs;
                FillGv();
                blnGridChanged = true;
                lblNote.ForeColor = Color.Red;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid columns from the stored layout named "PendingMaterialJOB". The cell
        /// lookups by name elsewhere in this form (Cut, Faint, Rnd, Damage, DPcs, Current, Pending,
        /// Mtrs, Total, Pcs, SrNo and the bound fields) need those columns.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                // Switches from the full-row selection set in the designer to single-cell
                // selection, so single cells can be edited.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                AmiGridView.SetGridViewList("PendingMaterialJOB", ref dataGridView1);
                dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the pending quantities into the grid, then adjusts each row for lines already held
        /// in tempObjlstInvoiceTran, and finally recalculates.
        /// </summary>
        public void FillGv()
        {
            try
            {
                string strSql = "";
                strSql = "";
                // Inner query A sums SR_Qty of the 'JO' entry SelectedId per item and process type
                // as OutMtrs. Query B sums SR_Mtrs of level-0 entries that point back to it
                // through SR_RefId, leaving out EditId, as Used. Pending is OutMtrs minus Used,
                // with a missing B row read as 0.
                strSql = strSql + " select A.*,ifnull(B.Used,0)  Used , (A.OutMtrs - ifnull(B.Used,0) ) Pending  " + Environment.NewLine;
                strSql = strSql + " from ( select SR.*,I.IM_ItemName ItemName,UM.UM_Unit Unit ,sum(SR_Qty) OutMtrs  " + Environment.NewLine;
                strSql = strSql + " from stock_reference SR,items I ,unit_master UM" + Environment.NewLine;
                strSql = strSql + " where SR_Type = 'JO' and SR.SR_ItemId = I.IM_ItemId  and UM.UM_Id = SR.SR_UnitId " + Environment.NewLine;
                strSql = strSql + " and SR_Id = @SelectedId  " + Environment.NewLine; 
                strSql = strSql + "  group by SR_ItemId ,SR_ProcessType) A   left join  " + Environment.NewLine;
                strSql = strSql + " (select sum(SR_Mtrs) Used,SR_RefId RefId ,SR_ItemId ItemId,SR_ProcessType ProcessType  " + Environment.NewLine;
                strSql = strSql + " from stock_reference SR " + Environment.NewLine;
                strSql = strSql + " where SR_RefType = 'JO' and SR_Level = 0 and SR_JobType = ''  and SR_Id != @EditId group by SR_RefId,SR_ItemId,SR_ProcessType) B  " + Environment.NewLine;
                strSql = strSql + " on A.SR_Id = B.RefId and A.SR_ItemId = B.ItemId and A.SR_ProcessType = B.ProcessType   " + Environment.NewLine;

                cn = Program.MyCmp2.ConnectForReader();

                DataTable dtb = new DataTable();
                MySqlDataAdapter sda = new MySqlDataAdapter(strSql, cn);
                // Both ids are passed as parameters rather than joined into the SQL text.
                sda.SelectCommand.Parameters.AddWithValue("@SelectedId", SelectedId);
                sda.SelectCommand.Parameters.AddWithValue("@EditId", EditId);
                sda.Fill(dtb);

                // Turned off before the columns are rebuilt and the data is bound, so cell changes
                // during the fill do not trigger a calculation.
                blnGridChanged = false;
                AddColumns();
                // With auto-generation off, only the columns set up by AddColumns are shown.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dtb;

                // Every data row starts with a Cut of 1. An edited line loaded below may replace
                // it.
                for (int i = 0; i < dtb.Rows.Count; i++)
                {
                    dataGridView1["Cut", i].Value = "1";
                }

                // The loop stops one short of the grid's row count because the last grid row
                // serves as the totals row.
                if (tempObjlstInvoiceTran != null)
                {
                    for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {
                        double curr = 0;
                        // Holds OutMtrs, not Pending: Pending is worked out again below from
                        // OutMtrs minus Used minus what is already in use.
                        double pen= Convert.ToDouble(dataGridView1["OutMtrs", i].Value.ToString());
                        double used= Convert.ToDouble(dataGridView1["Used", i].Value.ToString());
                      
                        // Pink marks the five columns that CellEnter opens for editing.
                        dataGridView1["Faint", i].Style.BackColor = Color.Pink;
                        dataGridView1["Cut", i].Style.BackColor = Color.Pink;
                        dataGridView1["Rnd", i].Style.BackColor = Color.Pink;
                        dataGridView1["Damage", i].Style.BackColor = Color.Pink;
                        dataGridView1["DPcs", i].Style.BackColor = Color.Pink;


                        string ItId = dataGridView1["SR_ItemId", i].Value.ToString();
                        string Process = dataGridView1["SR_ProcessType", i].Value.ToString();
                        for (int j = 0; j < tempObjlstInvoiceTran.Count; j++)
                        {
                            // A held line belongs to this row only when both its item id and its
                            // Desc4 (the process type) match.
                            if (ItId == tempObjlstInvoiceTran[j].ItemId__IT_ItemId.ToString() && Process == tempObjlstInvoiceTran[j].Desc4__IT_Desc4)
                            {
                                if (Flag != "N")
                                {
                                    // In edit mode the line whose Flag equals SrNo is the one
                                    // being edited: its stored figures go back into the editable
                                    // cells and the row turns light blue. Its quantity is not
                                    // added to curr, so it does not reduce its own Pending.
                                    if (SrNo == tempObjlstInvoiceTran[j].Flag__IT_Flag.ToString())
                                    {
                                        dataGridView1["Cut", i].Value = tempObjlstInvoiceTran[j].S__IT_S.ToString();
                                        dataGridView1["Rnd", i].Value = tempObjlstInvoiceTran[j].ThreeXL__IT_3XL.ToString();
                                        dataGridView1["Faint", i].Value = tempObjlstInvoiceTran[j].FourXL__IT_4XL.ToString();
                                        dataGridView1["Damage", i].Value = tempObjlstInvoiceTran[j].XL__IT_XL.ToString();
                                        dataGridView1["DPcs", i].Value = tempObjlstInvoiceTran[j].TwoXL__IT_2XL.ToString();
                                        dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightSkyBlue;
                                    }
                                    else
                                    {
                                        // Other held lines for the same item and process are
                                        // counted as already taken.
                                        curr = curr + tempObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                                    }
                                }
                                else
                                {
                                    curr = curr + tempObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                                    // In new-line mode every matching held line counts as taken,
                                    // and the row turns light green to show it.
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                                }
                            }
                        }
                        dataGridView1["Current", i].Value = curr.ToString();
                        // Example: OutMtrs 100, Used 30 and held lines of 20 for the same item and
                        // process give a Pending of 50.
                        dataGridView1["Pending", i].Value = pen - used - curr;

                    }
                }
                // Cleared again before the direct recalculation, so its cell writes do not run it
                // a second time through CellValueChanged; Load turns the flag on afterwards.
                blnGridChanged = false;
                Grid_Calculation();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads every unit as an AmisysItem pairing the unit text with its id, which Save reads
        /// back through Value.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> objList = new List<UnitMaster>();
                objList = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (objList.Count > 0)
                {
                    for (int i = 0; i < objList.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(objList[i].Unit__UM_Unit.ToString(), objList[i].UnitID__UM_Id));
                        
                    }
                    // Selects the first unit by its display text. On an empty list nothing is
                    // selected, and Save then leaves the unit fields unset.
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Checks that something was entered, builds one JobworkTransaction per data row, and
        /// closes the form so the caller can read ObjlstInvoiceTran.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                double Mtr = 0;
                // For a return, the grand Total (which includes Faint, Rnd and damage) must be
                // non-zero; otherwise only the grand Mtrs (Cut times Pcs) is checked. Both come
                // from the totals row.
                if (chkReturn.Checked == true)
                {
                    if (dataGridView1["Total", dataGridView1.Rows.Count - 1].Value != null && dataGridView1["Total", dataGridView1.Rows.Count - 1].Value.ToString() != "")
                    {
                        Mtr = Convert.ToDouble(dataGridView1["Total", dataGridView1.Rows.Count - 1].Value.ToString());
                    }
                }
                else
                {
                    if (dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value != null && dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value.ToString() != "")
                    {
                        Mtr = Convert.ToDouble(dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value.ToString());
                    }
                }

                // The list is not replaced and the form stays open, so the user can correct the
                // entry.
                if (Mtr == 0)
                {
                    MessageBox.Show("Add New Cut And Mtrs");
                    return;
                }

                // A new list is started so that pressing Save again does not add the same lines
                // twice.
                ObjlstInvoiceTran = new List<JobworkTransaction>();
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    JobworkTransaction objInvoiceTran = new JobworkTransaction();
                    objInvoiceTran.ItemId__IT_ItemId = int.Parse(dataGridView1["SR_ItemId", i].Value.ToString());
                    objInvoiceTran.ItemName = dataGridView1["ItemName", i].Value.ToString();
                    objInvoiceTran.RefType__IT_RefType = dataGridView1["SR_Type", i].Value.ToString();

                    if (dataGridView1["SR_Rate", i].Value != null && dataGridView1["SR_Rate", i].Value.ToString() != "")
                    {
                        objInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1["SR_Rate", i].Value.ToString());
                    }

                    if (dataGridView1["Mtrs", i].Value != null && dataGridView1["Mtrs", i].Value.ToString() != "")
                    {
                        objInvoiceTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1["Mtrs", i].Value.ToString());
                    }
                    if (dataGridView1["Cut", i].Value != null && dataGridView1["Cut", i].Value.ToString() != "")
                    {
                        objInvoiceTran.Cut__IT_Cut = Convert.ToDouble(dataGridView1["Cut", i].Value.ToString());
                    }
                    if (dataGridView1["Pcs", i].Value != null && dataGridView1["Pcs", i].Value.ToString() != "")
                    {
                        objInvoiceTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1["Pcs", i].Value.ToString());
                    }
                    if (dataGridView1["Damage", i].Value != null && dataGridView1["Damage", i].Value.ToString() != "")
                    {
                        // Damage, DPcs, Rnd and Faint go into the same four properties FillGv
                        // reads back into those cells when an edited line is reloaded.
                        objInvoiceTran.XL__IT_XL = Convert.ToDouble(dataGridView1["Damage", i].Value.ToString());//Xl=DMG
                    }
                    if (dataGridView1["DPcs", i].Value != null && dataGridView1["DPcs", i].Value.ToString() != "")
                    {
                        objInvoiceTran.TwoXL__IT_2XL = Convert.ToDouble(dataGridView1["DPcs", i].Value.ToString());
                    }
                    if (dataGridView1["Rnd", i].Value != null && dataGridView1["Rnd", i].Value.ToString() != "")
                    {
                        objInvoiceTran.ThreeXL__IT_3XL = Convert.ToDouble(dataGridView1["Rnd", i].Value.ToString());
                    }
                    if (dataGridView1["Faint", i].Value != null && dataGridView1["Faint", i].Value.ToString() != "")
                    {
                        objInvoiceTran.FourXL__IT_4XL = Convert.ToDouble(dataGridView1["Faint", i].Value.ToString());
                    }
                    if (dataGridView1["Total", i].Value != null && dataGridView1["Total", i].Value.ToString() != "")
                    {
                        // Total, not Mtrs, becomes the line's quantity, so damaged and other extra
                        // quantities are part of it.
                        objInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1["Total", i].Value.ToString());
                    }
                    if (dataGridView1["SrNo", i].Value != null && dataGridView1["SrNo", i].Value.ToString() != "")
                    {
                        objInvoiceTran.RefSrNo__IT_RefSrNo = Convert.ToInt32(dataGridView1["SrNo", i].Value.ToString());
                    }
                    if (dataGridView1["SR_ProcessType", i].Value != null && dataGridView1["SR_ProcessType", i].Value.ToString() != "")
                    {
                        objInvoiceTran.Desc4__IT_Desc4 = dataGridView1["SR_ProcessType", i].Value.ToString();
                    }
                    if (cmbUnit.SelectedItem != null)
                    {
                        objInvoiceTran.UnitId__IT_UnitId = int.Parse(((AmisysItem)cmbUnit.SelectedItem).Value.ToString());
                        objInvoiceTran.Unit = cmbUnit.Text;
                    }
                    // A rate typed on the form replaces the row's SR_Rate for every line.
                    if (txtRate.Text.ToString().Trim() != "")
                    {
                        objInvoiceTran.Rate__IT_Rate = Convert.ToDouble(txtRate.Text.ToString());
                    }
                    objInvoiceTran.Remark1__IT_Remark1 = txtRefNo.Text.ToString();
                    // "T" or "F" records whether the return box was ticked when the line was
                    // saved.
                    if (chkReturn.Checked == true)
                    {
                        objInvoiceTran.StockRemarks__IT_StockRemarks = "T";
                    }
                    else
                    {
                        objInvoiceTran.StockRemarks__IT_StockRemarks = "F";
                    }

                    // Rows with a Total of zero, including rows cleared because they exceeded
                    // Pending, are left out.
                    if (objInvoiceTran.Mtrs__IT_Mtrs > 0)
                    {
                        ObjlstInvoiceTran.Add(objInvoiceTran);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The caller checks this flag; ObjlstInvoiceTran keeps whatever it held before.
                CancelFlag = "T";
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is one of the five input columns in
        /// a data row; the totals row and every other column stay read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int RowCnt = dataGridView1.Rows.Count;
            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;
            // Reset on every cell entry, so the grid does not stay editable after the user leaves
            // an input column.
            dataGridView1.ReadOnly = true;
            if (rowIndex == RowCnt - 1)
            {
            }
            else
            {
                if (dataGridView1.Columns[columnIndex].Name == "Cut" || dataGridView1.Columns[columnIndex].Name == "Damage" || dataGridView1.Columns[columnIndex].Name == "Rnd" || dataGridView1.Columns[columnIndex].Name == "DPcs" || dataGridView1.Columns[columnIndex].Name == "Faint")
                {
                    dataGridView1.ReadOnly = false;
                }
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The KeyPress handler is attached each time an editing control is shown. The grid
            // may reuse the same control, so any earlier attachment is removed first.
            e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
            e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
        }

        /// <summary>
        /// Lets only digits, backspace (8) and the period (46) reach a grid cell editor. Unlike the
        /// Qty and Rate boxes, it does not stop a second period.
        /// </summary>
        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                int cellIndex = dataGridView1.CurrentCell.ColumnIndex;
                string colName = dataGridView1.Columns[cellIndex].Name;
                if (!char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs a recalculation after a cell value changes. The flag is lowered while the
        /// recalculation writes cells, so those writes do not start it again, and is raised
        /// afterwards.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (blnGridChanged == true)
            {
                blnGridChanged = false;
                Grid_Calculation();
                blnGridChanged = true;
            }
        }

        /// <summary>
        /// For each data row: Pcs is copied from the Qty box, Mtrs = Cut × Pcs, the damage from
        /// pieces = DPcs × Cut, and Total = Mtrs + Faint + Rnd + Damage + damage from pieces.
        /// Column sums go into the last grid row. Example: Cut 2, Pcs 10, Faint 1, Rnd 0.5, Damage
        /// 1.5 and DPcs 2 give Mtrs 20 and Total 20 + 1 + 0.5 + 1.5 + 4 = 27.
        /// </summary>
        public void Grid_Calculation()
        {
            try
            {
                int i = 0;
                double OutMtrs = 0, Used = 0, Pending = 0, Mtrs = 0, FourXL = 0, ThreeXL = 0, XL = 0, TwoXL = 0, Total = 0;

                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    double OutM = 0, U = 0, P=0, Mtr=0, F=0, T=0, TDoS=0, X=0, TXL=0, DP=0, Tot=0;
                    if (dataGridView1["OutMtrs", i].Value != null && dataGridView1["OutMtrs", i].Value.ToString() != "")
                    {
                        OutM = Convert.ToDouble(dataGridView1["OutMtrs", i].Value.ToString());
                    }
                    if (dataGridView1["Used", i].Value != null && dataGridView1["Used", i].Value.ToString() != "")
                    {
                        U = Convert.ToDouble(dataGridView1["Used", i].Value.ToString());
                    }
                    if (dataGridView1["Pending", i].Value != null && dataGridView1["Pending", i].Value.ToString() != "")
                    {
                        P = Convert.ToDouble(dataGridView1["Pending", i].Value.ToString());
                    }
                    // The Qty box always overrides each row's Pcs, so a Pcs set to 0 further down
                    // lasts only until the next recalculation.
                    dataGridView1["Pcs", i].Value = txtPcsNo.Text.ToString();
                    if (dataGridView1["Cut", i].Value != null && dataGridView1["Cut", i].Value.ToString().Trim() != "")
                    {
                        T = Convert.ToDouble(dataGridView1["Cut", i].Value.ToString());
                    }
                    if (dataGridView1["Pcs", i].Value != null && dataGridView1["Pcs", i].Value.ToString().Trim() != "")
                    {
                        TDoS = Convert.ToDouble(dataGridView1["Pcs", i].Value.ToString());
                    }
                    Mtr = T * TDoS;
                    // Rounded to two decimals before it is shown and added to the sums.
                    Mtr = Math.Round(Mtr, 2);

                    // With no cut there is nothing to multiply, so Pcs is shown as 0 for this row.
                    if (T == 0)
                    {
                        TDoS = 0;
                        dataGridView1["Pcs", i].Value = TDoS.ToString();
                    }
                    dataGridView1["Mtrs", i].Value = Mtr.ToString();
                    if (dataGridView1["Rnd", i].Value != null && dataGridView1["Rnd", i].Value.ToString().Trim() != "")
                    {
                        TXL = Convert.ToDouble(dataGridView1["Rnd", i].Value.ToString());
                    }
                    if (dataGridView1["Faint", i].Value != null && dataGridView1["Faint", i].Value.ToString().Trim() != "")
                    {
                        F = Convert.ToDouble(dataGridView1["Faint", i].Value.ToString());
                    }
                    if (dataGridView1["DPcs", i].Value != null && dataGridView1["DPcs", i].Value.ToString().Trim() != "")
                    {
                        DP = Convert.ToDouble(dataGridView1["DPcs", i].Value.ToString());
                    }
                    if (dataGridView1["Damage", i].Value != null && dataGridView1["Damage", i].Value.ToString().Trim() != "")
                    {
                        X = Convert.ToDouble(dataGridView1["Damage", i].Value.ToString());
                    }
                    // DPcs counts damaged pieces; multiplying by Cut turns them into the same unit
                    // as Mtrs. Example: DPcs 2 with Cut 2 adds 4.
                    double Damage = DP * T;
                    Damage = Math.Round(Damage, 2);
                    Tot = Mtr + F + TXL + X + Damage;
                    dataGridView1["Total", i].Value = Tot.ToString();
                    // Every data row gets the same MaxNo.
                    dataGridView1["SrNo", i].Value = MaxNo.ToString();
                    // When Total exceeds Pending, the entered quantities are reset to zero, and
                    // Mtrs, Total and this row's share of the running sums are cleared as well.
                    if (P < Tot)
                    {
                        // Example: with Pending 25 and a Total of 27, the row is cleared, and
                        // because Cut becomes "0" the next recalculation also gives Mtrs 0.
                        Mtr = 0; F = 0; TXL = 0; X = 0; DP = 0; Tot = 0;
                        dataGridView1["Mtrs", i].Value = Mtr.ToString();
                        dataGridView1["Total", i].Value = Tot.ToString();
                        dataGridView1["Cut", i].Value = "0";
                        dataGridView1["Rnd", i].Value = "0";
                        dataGridView1["Faint", i].Value = "0";
                        dataGridView1["Damage", i].Value = "0";
                        dataGridView1["DPcs", i].Value = "0";
                    }
                    // OutMtrs, Used and Pending are always added in full, even for a row that was
                    // just cleared.
                    OutMtrs = OutMtrs + OutM;
                    Used = Used + U;
                    Pending = Pending + P;
                    Mtrs = Mtrs + Mtr;
                    FourXL = FourXL + F;
                    ThreeXL = ThreeXL + TXL;
                    XL = XL + X;
                    TwoXL = TwoXL + DP;
                    Total = Total + Tot;
                }
                // Writes into the last grid row, which Save reads for its check and which
                // CellEnter never opens for editing.
                dataGridView1["OutMtrs", dataGridView1.Rows.Count - 1].Value = OutMtrs.ToString();
                dataGridView1["Used", dataGridView1.Rows.Count - 1].Value = Used.ToString();
                dataGridView1["Pending", dataGridView1.Rows.Count - 1].Value = Pending.ToString();
                dataGridView1["Mtrs", dataGridView1.Rows.Count - 1].Value = Mtrs.ToString();
                dataGridView1["Faint", dataGridView1.Rows.Count - 1].Value = FourXL.ToString();
                dataGridView1["Rnd", dataGridView1.Rows.Count - 1].Value = ThreeXL.ToString();
                dataGridView1["DPcs", dataGridView1.Rows.Count - 1].Value = TwoXL.ToString();
                dataGridView1["Damage", dataGridView1.Rows.Count - 1].Value = XL.ToString();
                dataGridView1["Total", dataGridView1.Rows.Count - 1].Value = Total.ToString();

                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcsNo_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Applies a changed Qty to every row once the box loses focus, but only after loading has
        /// finished.
        /// </summary>
        private void txtPcsNo_Leave(object sender, EventArgs e)
        {
            if (blnGridChanged == true)
            {
                Grid_Calculation();
            }
        }

        /// <summary>
        /// Allows digits and backspace, plus one period as long as the text does not already
        /// contain one.
        /// </summary>
        private void txtPcsNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtPcsNo.Text.Contains('.') == true)
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                } 

            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                } 
            }
 


        }

        /// <summary>
        /// Same input rule as the Qty box: digits, backspace and a single period.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtRate.Text.Contains('.') == true)
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }

            }
            else
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }

        /// <summary>
        /// When an item is picked, shows the unit taken from the first row that ReadItemInvoice_dt
        /// returns for it. If that result has no rows, Rows[0] throws and the catch below shows and
        /// logs the error.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    DataTable dtbItemList = new DataTable();
                    dtbItemList = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);
                    cmbUnit.Text = dtbItemList.Rows[0]["UnitName"].ToString();
                  }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
