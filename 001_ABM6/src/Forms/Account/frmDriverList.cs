/*
 * Lists accounts under the entry chosen in the group combo, filtered by name and city text, in a
 * grid whose last row carries the opening-balance total, and lets the user view, edit, delete and
 * print them. Activated drives the flow: the first time it builds the columns, fills the print,
 * group and envelope-type combos and loads the grid; after View or Edit it reloads only the row
 * stored in intRow, using the id in UpdateId. Column 0 of each row holds a 0/1 selection flag set
 * by cell clicks or Select All; the print routines join the ids of flagged rows into a
 * comma-separated list, pass it to a report viewer and then clear the flags. FillGv,
 * Update_Fill_GridView and the print code address cells by fixed column indexes from the
 * "AgentList" layout, and every change to the rows ends in Calculate_BillTotal, which renumbers
 * the visible rows and rewrites the total.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using ClassLibrary1;
using ABM6_Account.Defination;
using Weldano;

namespace ABM_6.Forms.Account
{
    public partial class frmDriverList : Form
    {
        /// <summary>
        /// Holds the text of the last error or status message; each catch block fills it as "Err ~
        /// form ~ method() : message Source : source" before showing it in a message box and
        /// writing it to the exception log.
        /// </summary>
        string LogMessage;
        public string AccType;
        public int CityId = 0;
        /// <summary>
        /// Row index of the account opened by View or Edit, or -1 when none is pending; Activated
        /// uses this value to choose between refreshing one row and rebuilding the whole grid.
        /// </summary>
        public int intRow = -1;
        /// <summary>
        /// Id read from column 2 of the current row by View or Edit; Activated sets it back to 0
        /// once the row has been refreshed.
        /// </summary>
        public long GvId = 0;
        public string ReportName = "";
        public string ReportPath = "";
        public string DataField;
        public string DataValue;
        /// <summary>
        /// Set to "E" by Edit and cleared by Activated after the row refresh.
        /// </summary>
        public string UpdateFlag;
        /// <summary>
        /// Id that Activated passes to Update_Fill_GridView; View and Edit both set it, so the row
        /// is reloaded after either window hands focus back.
        /// </summary>
        public long UpdateId = 0;
        public string[] item = new string[10];
        public int ParameterFieldCount = 0;
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        public frmDriverList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the columns from the "AgentList" layout, whose first column is the checkbox
        /// column (index 0) that the selection and print code read; column 15 is hidden.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.Rows.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // Every fixed index used later (0 to 15) depends on the order of the columns in
                // this layout; if the layout has fewer than 16 columns, the next line throws and
                // the catch shows the error.
                Weldano.AmiGridView.SetGridViewList("AgentList", ref dataGridView1);
                dataGridView1.Columns[15].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Application Events
        /// <summary>
        /// Applies the white and pink alternating row colours, white-on-blue selection and full-row
        /// selection to the grid.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid from the account data layer using the selected group id together with
        /// the city and name box texts, then adds the total row through Calculate_BillTotal.
        /// </summary>
        public void FillGv()
        {
            try
            {
                dataGridView1.Rows.Clear();
                long GpCode = 0;
                // This local hides the public AccType field, so ReadAllAccountNew always receives
                // "" for the type, and the assignments inside the loop change only this local.
                string AccType = "";
                string area = "";
                string cmpno = "";

                dataGridView1.Rows.Clear();
                List<ABM6_Account.Account> _Acc = new List<ABM6_Account.Account>();
                // Throws when the group combo has no selected item, for example when comboDriver
                // returned nothing; the catch then shows the error and the grid stays empty.
                GpCode = Convert.ToInt64(((AmisysItem)cmbUnderGrp.SelectedItem).Value.ToString());
                area = txtCity.Text.ToString();
                cmpno = txtName.Text.ToString();

                // The name box text is passed in the position named cmpno and the city box text as
                // area; the 0 and "" arguments are fixed.
                _Acc = Program.ObjAccountDL.ReadAllAccountNew(AccType, GpCode, cmpno, area, 0, "");

                // Rows are added by position, so row i always matches _Acc[i]; column 9 is never
                // written, and column 14 (the opening sign) is written before the city and agent
                // columns.
                for (int i = 0; i < _Acc.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    // Starts each row unselected; the print routines treat a value that converts
                    // to true as selected.
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = (i + 1);
                    // The account id is shown both as the serial's tooltip and as the value in
                    // column 2, which View, Edit, Delete and printing read.
                    dataGridView1.Rows[i].Cells[1].ToolTipText = _Acc[i].Id__AM_AccId.ToString();
                    dataGridView1[2, i].Value = Convert.ToInt64(_Acc[i].Id__AM_AccId.ToString());
                    dataGridView1[3, i].Value = _Acc[i].Code__AM_AccCode;
                    dataGridView1[4, i].Value = _Acc[i].Name__AM_AccName;
                    dataGridView1[5, i].Value = _Acc[i].DisplayName__AM_AccAlias;
                    dataGridView1[6, i].Value = _Acc[i].AccType__AM_AccType;
                    AccType = dataGridView1[6, i].Value.ToString();

                    dataGridView1[7, i].Value = _Acc[i].GroupNo__AM_GrpNo;
                    dataGridView1[8, i].Value = _Acc[i].GroupName;
                    dataGridView1[14, i].Value = _Acc[i].OpeningSign__AM_OpeningSign;

                    dataGridView1[10, i].Value = _Acc[i].AccDetails.City__AD_City;
                    dataGridView1[11, i].Value = _Acc[i].AccDetails.AgentId1__AD_AgentId1;
                    dataGridView1[12, i].Value = _Acc[i].AccDetails.AgentName1;

                    dataGridView1[13, i].Value = _Acc[i].Opening__AM_Opening;
                }
                // Writes the total into whatever row is last in the grid, and also renumbers the
                // serials.
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Totals column 13 over the visible rows, numbers those rows 1, 2, 3 in display order and
        /// writes "Total" and the sum into the last row. Example: with openings 100, 50 and 25 in
        /// rows 0 to 2 and row 1 hidden, rows 0 and 2 get serials 1 and 2 and the total is 125.
        /// </summary>
        public void Calculate_BillTotal()
        {
            try
            {
                int n = dataGridView1.Rows.Count;
                double total = 0;
                int serial = 0;
                // Stopping at n - 1 leaves out the last row, which receives the total rather than
                // being counted in it.
                for (int i = 0; i < n - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // This clears the selection flag of every visible row on each
                        // recalculation, so any earlier ticks are dropped after a delete, a row
                        // refresh, a search or a header click.
                        dataGridView1[0, i].Value = 0;//For Selecteda
                        dataGridView1[1, i].Value = (serial + 1);

                        // Empty cells are skipped; a non-empty value that double.Parse cannot read
                        // throws, and the empty catch below then ends the method before the total
                        // is written.
                        if (dataGridView1[13, i].Value != null)
                        {
                            total += double.Parse(dataGridView1[13, i].Value.ToString());
                        }
                        serial = serial + 1;
                    }
                }

                // With an empty grid, Rows.Count - 1 is -1, so this write throws and the empty
                // catch ends the method without any message.
                dataGridView1[3, dataGridView1.Rows.Count - 1].Value = "Total";
                dataGridView1[13, dataGridView1.Rows.Count - 1].Value = total;

                dataGridView1.Focus();
                // The last row takes the colours from Program so that the total stands apart from
                // the account rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception)
            {
            }
        }
        #endregion

        #region "Events procedure"
        /// <summary>
        /// Writes start and end entries to the form log, applies the theme and user rights, and
        /// maximizes the window; loading the grid is left to Activated.
        /// </summary>
        private void frmDriverList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.WindowState = FormWindowState.Maximized;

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
        /// Opens frmAgentNew in edit mode for the current row and records that row in intRow, so
        /// that the next Activated reloads only that row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Dr = new DataGridViewRow();
                // Throws when no row is current; the catch reports the error.
                Dr = dataGridView1.CurrentRow;
                intRow = Dr.Index;

                // Rows without an id in column 2, such as the total row, do nothing; intRow has
                // already been set, though, so the next activation still refreshes that index.
                if ((dataGridView1[2, intRow].Value != null) && dataGridView1[2, intRow].Value.ToString() != "")
                {
                    GvId = Convert.ToInt64(dataGridView1[2, Dr.Index].Value.ToString());
                    Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId);

                    frmAgentNew ObjfrmSunDryAccountNew = new frmAgentNew();
                    ObjfrmSunDryAccountNew.SaveFlag = "Edit";
                    UpdateFlag = "E";
                    UpdateId = GvId;
                    ObjfrmSunDryAccountNew.AgentId = Convert.ToInt64(GvId.ToString());
                    // The editor opens as a sibling MDI child and not as a modal dialog, so this
                    // method returns at once and the row refresh waits for the later Activated
                    // event.
                    ObjfrmSunDryAccountNew.MdiParent = this.MdiParent;
                    ObjfrmSunDryAccountNew.Show();
                    // The editor is filled after Show, using the same id that was set in AgentId.
                    ObjfrmSunDryAccountNew.Fill_ControlsWithData(GvId);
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
        /// Activated runs on first show and again each time focus returns, for example after a
        /// frmAgentNew window closes. intRow &gt;= 0 means a View or Edit click set a row, so only
        /// that row is refreshed and the whole grid is not rebuilt.
        /// </summary>
        private void frmDriverList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Makes Escape run btnCancel_Click each time the form gains focus.
                this.CancelButton = btnCancel;
                //Update Grid with selected Row
                if (intRow >= 0)
                {
                    // After the refresh, the flags are reset so that the next activation with no
                    // pending row rebuilds the grid instead.
                    Update_Fill_GridView(intRow, UpdateId);
                    intRow = -1;
                    GvId = 0;
                    UpdateFlag = "";
                }
                else
                {
                    // Columns are rebuilt before FillGv writes cells by index; the combos must
                    // also be filled first, because FillGv reads the selected group.
                    AddColumns();
                    Fill_ComboPrint();
                    // Setting the Text of the drop-down-list group combo selects its first entry,
                    // which raises SelectedIndexChanged and also runs FillGv.
                    Fill_ComboAgent();
                    Fill_ComboEnvType();
                    cmbUnderGrp.Focus();
                    FillGv();
                }

                this.WindowState = FormWindowState.Maximized;
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // The menu is shared through Program.oGlobal, so it is cleared and filled again
                // with this form's View, Edit, Delete and Print handlers on every activation.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&View", ABM_6.Properties.Resources.View, new EventHandler(btnView_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnPrint_Click));
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;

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
        /// Reloads one account by id and rewrites columns 2 to 8, 10, 13 and 14 of the given row in
        /// place, leaving the row's position and selection flag as they were before the total is
        /// recalculated.
        /// </summary>
        public void Update_Fill_GridView(int intRow, long Id)
        {
            try
            {
                ABM6_Account.Account _Acc = new ABM6_Account.Account();
                // The row index comes from the caller; if rows were removed or reordered after the
                // editor opened, it can point at a different account than Id.
                _Acc = Program.ObjAccountDL.ReadAccountNew(Id);
                dataGridView1[2, intRow].Value = Convert.ToInt64(_Acc.Id__AM_AccId.ToString());
                dataGridView1[3, intRow].Value = _Acc.Code__AM_AccCode;
                dataGridView1[4, intRow].Value = _Acc.Name__AM_AccName;
                dataGridView1[5, intRow].Value = _Acc.DisplayName__AM_AccAlias;
                dataGridView1[6, intRow].Value = _Acc.AccType__AM_AccType;
                AccType = dataGridView1[6, intRow].Value.ToString();
                dataGridView1[7, intRow].Value = _Acc.GroupNo__AM_GrpNo;
                dataGridView1[8, intRow].Value = _Acc.GroupName;
                dataGridView1[14, intRow].Value = _Acc.OpeningSign__AM_OpeningSign;

                dataGridView1[10, intRow].Value =_Acc.AccDetails.City__AD_City;
                dataGridView1[13, intRow].Value = _Acc.Opening__AM_Opening;

                // Recomputes the total because the opening amount in column 13 may have changed.
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks for confirmation, then deletes the account in the current row; rows without an id,
        /// such as the total row, get no prompt at all.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                DataGridViewRow Dr = new DataGridViewRow();
                Dr = dataGridView1.CurrentRow;
                // The row index is kept local: no form opens to be refreshed from, so the
                // activation as the question closes leaves the grid as it is.
                int intRow = Dr.Index;

                if ((dataGridView1[2, intRow].Value != null) && dataGridView1[2, intRow].Value.ToString() != "")
                {

                    // Only Yes calls DELETE_Function; No writes a log line, and closing the box in
                    // any other way does neither.
                    switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            DELETE_Function();
                            break;
                        case DialogResult.No:
                            Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                            break;
                    }

                }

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
        /// Deletes the account behind the current row from the data layer, removes that row from
        /// the grid and recomputes the total.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                DataGridViewRow Dr = new DataGridViewRow();
                Dr = dataGridView1.CurrentRow;

                // The id is read again from the current row and is not passed in from
                // btnDelete_Click, so both methods depend on the same current row.
                long DelId = Convert.ToInt64(dataGridView1[2, Dr.Index].Value.ToString());
                // Check Used or unused
                bool UsedorNot = Program.ObjAccountDL.ValidateUnusedAccoumt(DelId);
                // A false result ends the method with a warning before any delete; the grid is
                // left as it was.
                if (UsedorNot == false)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                Program.oGlobal.objLog.WriteLog("DeleteId : " + DelId);
                //Check With INI
                string SaveMessageFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                // The INI value "T" is treated like "Y", so both send the delete through
                // Delete_Torvavo, while "N" (also the default when the key is missing) uses
                // Delete.
                if (SaveMessageFlag == "T") SaveMessageFlag = "Y";

                if (SaveMessageFlag == "N")
                {
                    Program.ObjAccountDL.Delete(DelId, "A");
                }
                else if (SaveMessageFlag == "Y")
                {
                    Program.ObjAccountDL.Delete_Torvavo(DelId, "A");
                }

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The row is removed only after the data layer call returns; an exception there
                // skips the removal and the success message.
                dataGridView1.Rows.RemoveAt(Dr.Index);
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach the form even while a child control
        /// such as the name or city box has focus.
        /// </summary>
        private void frmDriverList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                { this.CancelButton = btnCancel; }

                // Enter reloads the grid with the current group, name and city, so it works the
                // same way as the Filter button.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    FillGv();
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
        /// Closes the list, asking first only when MasterListCancelFlag in the company INI is "T";
        /// when the key is missing, the default "F" closes the form without asking.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                string MasterListCancelFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterListCancelFlag", "F");

                if (MasterListCancelFlag == "T")
                {
                    DialogResult YN = MessageBox.Show("Do You want to Close the Agent List ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (YN == DialogResult.No) return;
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the group, name and city filters by reloading the grid from the data layer.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGv();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Typing in the name box does not reload anything; the name filter takes effect on Filter,
        /// Enter or a group change.
        /// </summary>
        private void txtFilterBy_TextChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        /// <summary>
        /// Opens frmAgentNew in view mode for the current row; as with Edit, intRow and UpdateId
        /// make the next Activated reload that row.
        /// </summary>
        private void btnView_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Dr = new DataGridViewRow();
                Dr = dataGridView1.CurrentRow;
                intRow = Dr.Index;
                if ((dataGridView1[2, intRow].Value != null) && dataGridView1[2, intRow].Value.ToString() != "")
                {
                    GvId = Convert.ToInt64(dataGridView1[2, Dr.Index].Value.ToString());

                    frmAgentNew ObjfrmDriverNew = new frmAgentNew();
                    // Unlike Edit, this path leaves UpdateFlag unchanged.
                    ObjfrmDriverNew.SaveFlag = "View";
                    UpdateId = GvId;
                    ObjfrmDriverNew.AgentId = GvId;
                    ObjfrmDriverNew.MdiParent = this.MdiParent;
                    ObjfrmDriverNew.Show();
                    ObjfrmDriverNew.Fill_ControlsWithData(GvId);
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
        /// Prints an envelope for exactly one selected row; Read_CustomerData_ToPrint rejects zero
        /// or several selections.
        /// </summary>
        private void btnEnvelope_Click(object sender, EventArgs e)
        {
            try
            {
                Read_CustomerData_ToPrint("Envelope");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// These strings must match the branches in btnPrint_Click and Read_CustomerData_ToPrint
        /// exactly, because printing compares the combo text against them.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("AccountList");
                cmbPrintList.Items.Add("AccountList(OPening)");
                cmbPrintList.Items.Add("Envelope");
                cmbPrintList.Items.Add("Envelope New");
                cmbPrintList.Items.Add("PhoneBook");
                cmbPrintList.Items.Add("Details");
                // Setting Text on the drop-down list selects "AccountList", which raises
                // cmbPrint_SelectedIndexChanged and hides the envelope-type combo.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the envelope-type combo either from EnvType0, EnvType1, ... entries in the company
        /// INI or, by default, with a single "Envelope" item; the selected item's Text2 later names
        /// the envelope report file.
        /// </summary>
        public void Fill_ComboEnvType()
        {
            try
            {
                cmbEnvelopeType.Items.Clear();

                string tmpItem;
                string tmpItemString = "";
                int AccCatCountVar;

                // Only "T" reads the entries from the INI; any other value, including the default
                // "F", takes the single-item branch.
                string FlagDBorINI = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AccountList", "EnvTypeOption", "F");

                if (FlagDBorINI == "T")
                {
                    // The count defaults to 5 when the key is missing; text that int.Parse cannot
                    // read throws, and the combo is left empty.
                    AccCatCountVar = int.Parse(INIAccess.INIRead(Program.oGlobal.CompanyIni, "AccountList", "EnvTypeCount", "5").ToString());

                    for (int i = 0; i < AccCatCountVar; i++)
                    {
                        tmpItem = "EnvType" + (i).ToString();
                        tmpItemString = INIAccess.INIRead(Program.oGlobal.CompanyIni, "AccountList", tmpItem, "");

                        // The part before the first comma becomes the item's display text; an
                        // entry with no comma, including a missing key read as "", makes IndexOf
                        // return -1, so Substring throws and the remaining entries are not added.
                        string tmp1 = tmpItemString.Substring(0, tmpItemString.IndexOf(','));
                        // The second part starts after the comma and is L - (first length + 3)
                        // characters long. Example: for a 10-character entry with a 3-character
                        // first part, it takes 4 characters from index 4, so the last 2 characters
                        // are not included.
                        string tmp2 = tmpItemString.Substring(tmpItemString.IndexOf(',') + 1, (tmpItemString.Length) - (tmp1.Length + 3));

                        // The Value of each item is i + 1, so the entries are numbered from 1 even
                        // though the keys count from 0.
                        cmbEnvelopeType.Items.Add(new AmisysItem(tmp1, (long)(i + 1), tmp2, 0));
                    }
                }
                else
                {
                    cmbEnvelopeType.Items.Add(new AmisysItem("Envelope", 1, "Envelope", 0));
                }
                // Reached only when the combo has at least one item; an empty combo throws here
                // and the catch reports it.
                cmbEnvelopeType.Text = cmbEnvelopeType.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Collects the ids of flagged rows, stages them through the account data layer and opens
        /// the customer report viewer for the report that matches Flag, then clears every selection
        /// flag.
        /// </summary>
        public void Read_CustomerData_ToPrint(string Flag)
        {
            try
            {
                int c = dataGridView1.Rows.Count;

                string strIds = "";
                int Count = 0;
                // The last row holds the total and is left out of the selection.
                for (int i = 0; i < c - 1; i++)
                {
                    // The flag cell holds 0 or 1; Convert.ToBoolean turns 1 into true and both 0
                    // and null into false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        Id = long.Parse(dataGridView1[2, i].Value.ToString());
                        strIds = strIds + Id.ToString() + ",";
                        Count++;
                    }
                }

                if (Flag == "Envelope")
                {
                    // An envelope needs exactly one account: more than one is rejected here and
                    // none is rejected by the next check.
                    if (Count > 1)
                    {
                        MessageBox.Show("Please select a single record for Envelope Print ", "Account", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                }

                if (Count == 0)
                {
                    MessageBox.Show("Please select record for  Print ", "Account", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Drops the trailing comma; for example, ids 12 and 40 build "12,40," and become
                // "12,40".
                strIds = strIds.Substring(0, strIds.Length - 1);
                RptAccount RDS = new RptAccount(Program.MyCmp2);
                // The delete runs before the insert, both tied to this machine's id, and the
                // viewer receives that same id below as its first item.
                RDS.Delete_RptAccount(0, Program.oGlobal.MacId, Program.MyCmp2);
                // The ids go to the data layer as a single comma-separated string, together with
                // the fixed 'Y' argument.
                Program.ObjAccountDL.Insert_Data_In_rpt_accountList(strIds, 'Y');


                if (Flag == "AccountList")
                {
                    ReportName = "AccountList.rpt";
                }
                else if (Flag == "AccountList(OPening)")
                {
                    ReportName = "AccountListwithOp.rpt";
                }
                else if (Flag == "Envelope")
                {
                    // The envelope report file name is the selected envelope type's Text2 plus
                    // ".rpt"; a null selection throws here, after the staging calls have already
                    // run.
                    ReportName = ((AmisysItem)cmbEnvelopeType.SelectedItem).Text2.ToString() + ".rpt";
                }
                else if (Flag == "PhoneBook")
                {
                    ReportName = "PhoneBook.rpt";
                }
                else if (Flag == "Details")
                {
                    ReportName = "AccDetails.rpt";
                }

                Reports.Master.rptViewerCustomer ObjrptViewer = new Reports.Master.rptViewerCustomer();
                ObjrptViewer.ReportName = ReportName.ToString();
                ObjrptViewer.ReportPath = Program.oGlobal.RptPath;
                ObjrptViewer.ParameterFieldCount = 3;

                int TempReportUserId = Program.oGlobal.MacId;

                // Only item[0] is filled: the machine id, which links the report to the rows
                // staged above.
                ObjrptViewer.item[0] = (Program.oGlobal.MacId).ToString();
                ObjrptViewer.Show();

                int rc = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;

                // This loop also covers the total row, unlike the selection loop above.
                for (int i = 0; i < rc; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
   
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Fills the group combo with each account returned by comboDriver, showing the name and
        /// keeping the id as the value that FillGv reads.
        /// </summary>
        public void Fill_ComboAgent()
        {
            try
            {
                cmbUnderGrp.Items.Clear();
                List<ABM6_Account.Account> _AcAc = new List<ABM6_Account.Account>();

                _AcAc = Program.ObjAccountDL.comboDriver();

                // When the list is empty, the combo is left with no items and FillGv will fail on
                // its null selection.
                if (_AcAc.Count > 0)
                {
                    for (int i = 0; i < _AcAc.Count; i++)
                    {
                        cmbUnderGrp.Items.Add(new AmisysItem(_AcAc[i].Name__AM_AccName.ToString(), _AcAc[i].Id__AM_AccId));

                    }
                    // Setting Text on the drop-down list selects the first entry and raises
                    // SelectedIndexChanged, which reloads the grid.
                    cmbUnderGrp.Text = cmbUnderGrp.Items[0].ToString();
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
        /// Each change of group reloads the grid at once, together with the current name and city
        /// texts.
        /// </summary>
        private void cmbUnderGrp_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                FillGv();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends the print to the routine that matches the text of the print combo; text that
        /// matches no branch does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {

            try
            {
                DataGridViewRow Dr = new DataGridViewRow();
                Dr = dataGridView1.CurrentRow;
                int intRow = Dr.Index;

                string PrintFlag = cmbPrintList.Text.ToString();

                // "AccountList" goes through btnPrintNew_Click, which passes the same combo text
                // on to Read_CustomerData_ToPrint.
                if (PrintFlag == "AccountList")
                {
                    btnPrintNew_Click(sender, e);
                }
                else if (PrintFlag == "AccountList(OPening)")
                {
                    // The opening-balance list uses Print_AccountListNew, which passes the ids to
                    // the report as a parameter instead of staging them.
                    Print_AccountListNew();
                }
                else if (PrintFlag == "Envelope")
                {
                    btnEnvelope_Click(sender, e);
                }
                else if (PrintFlag == "Envelope New")
                {
                    // "Envelope New" accepts any number of selected rows, unlike "Envelope", which
                    // requires exactly one.
                    Print_MultipleEnvelope();
                }
                else if (PrintFlag == "PhoneBook")
                {
                    btnPhoneBook_Click(sender, e);
                }
                else if (PrintFlag == "Details")
                {
                    btnDetails_Click(sender, e);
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
        /// Prints the selected accounts with their opening balances by giving
        /// rptAccountListwithOp.rpt the joined ids as the StrIds parameter, along with
        /// HeaderVisible "Y" and the current year.
        /// </summary>
        public void Print_AccountListNew()
        {
            try
            {
                int c = dataGridView1.Rows.Count;

                string strIds = "";
                int Count = 0;
                for (int i = 0; i < c - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long Id = 0;
                        // Reads the id by the column name "AM_AccId", so the "AgentList" layout
                        // must define a column with that name; the other routines read column 2 by
                        // index.
                        Id = long.Parse(dataGridView1["AM_AccId", i].Value.ToString());
                        strIds = strIds + Id.ToString() + ",";
                        Count++;

                    }
                }
                if (Count == 0)
                {
                    MessageBox.Show("Please select record for  Print ", "Account", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                strIds = strIds.Substring(0, strIds.Length - 1);

                Reports.Master.rptViewer ObjrptViewer = new Reports.Master.rptViewer();
                ObjrptViewer.ReportName = ("rptAccountListwithOp.rpt");
                ObjrptViewer.ReportPath = Program.oGlobal.RptPath;

                List<AmisysItem> LstParameterValue = new List<AmisysItem>();
                // Each parameter is an AmisysItem that carries its name and its value; the viewer
                // receives all three as one list.
                LstParameterValue.Add(new AmisysItem("HeaderVisible", 0, "Y", 0));
                LstParameterValue.Add(new AmisysItem("StrIds", 0, strIds, 0));
                LstParameterValue.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                ObjrptViewer.ParameterList = LstParameterValue;

                ObjrptViewer.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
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
        /// Reads the print combo text and passes it to Read_CustomerData_ToPrint as the report
        /// flag.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            string PrintReport = cmbPrintList.Text.ToString();
            try
            {
                Read_CustomerData_ToPrint(PrintReport);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A click on any cell of a row flips that row's selection flag between 0 and 1, so
        /// clicking the same row twice leaves it unselected.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rc = dataGridView1.Rows.Count;

                int ColumnIndex = cell.ColumnIndex;
                int RowIndex = cell.RowIndex;

                // The last row holds the total and cannot be selected.
                if (RowIndex == rc - 1) return;

                if (dataGridView1[0, cell.RowIndex].Value != null)
                {
                    // The flag is compared as text, so only a stored value whose string form is
                    // "1" counts as selected here; anything else becomes 1.
                    if ((dataGridView1[0, cell.RowIndex].Value.ToString()) == "1")
                        dataGridView1[0, cell.RowIndex].Value = 0;
                    else
                        dataGridView1[0, cell.RowIndex].Value = 1;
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
        /// Sets or clears the selection flag of every row except the last, following the new state
        /// of the checkbox.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int rc = 0;
                if (chkSelectAll.Checked == true)
                {
                    rc = dataGridView1.Rows.Count;

                    // Hidden rows are flagged as well, so after a search they are still printed
                    // when Select All is ticked.
                    for (int i = 0; i < rc - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    rc = dataGridView1.Rows.Count;

                    for (int i = 0; i < rc - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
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
        /// Prints PhoneBook.rpt for the selected rows through the staging path.
        /// </summary>
        private void btnPhoneBook_Click(object sender, EventArgs e)
        {
            try
            {
                Read_CustomerData_ToPrint("PhoneBook");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints AccDetails.rpt for the selected rows through the staging path.
        /// </summary>
        private void btnDetails_Click(object sender, EventArgs e)
        {
            try
            {
                Read_CustomerData_ToPrint("Details");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The envelope-type combo is shown only while "Envelope" is chosen, because only that
        /// print reads it.
        /// </summary>
        private void cmbPrint_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if (cmbPrintList.Text == "Envelope")
                {
                    cmbEnvelopeType.Visible = true;
                }
                else
                {
                    cmbEnvelopeType.Visible = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        private void dataGridView1_ColumnDividerDoubleClick(object sender, DataGridViewColumnDividerDoubleClickEventArgs e)
        {

        }

        /// <summary>
        /// Rows without an id in column 2, such as the total row, are removed and a new empty row
        /// is added at the end, so Calculate_BillTotal again finds a last row to hold the total.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    // Removing a row shifts the rows after it up by one, so this loop depends on
                    // the index it has reached when a removal happens.
                    if (dataGridView1[2, i].Value == null)
                    {
                        dataGridView1.Rows[i].Visible = false;
                        dataGridView1.Rows.RemoveAt(i);
                    }
                }
                // Adds the row that will hold the total; the recalculation below then clears every
                // visible selection flag and renumbers the serials.
                dataGridView1.Rows.Add();
                Calculate_BillTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When focus leaves the search box, runs the grid search and recalculates, then puts the
        /// placeholder text back if the box was left empty.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // The placeholder text is never searched; an empty box is searched before the
                // placeholder is restored.
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    // Calculate_BillTotal counts and numbers only the visible rows, so the serials
                    // and the total follow the rows that remain visible after the search.
                    Calculate_BillTotal();
                }

                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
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
        /// Replaces the shared Program.frmZDriverList instance with a new form that has not yet
        /// been shown, so later code that shows it does not get this closed one.
        /// </summary>
        private void frmDriverList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.frmZDriverList = new ABM_6.Forms.Account.frmDriverList();
        }

        /// <summary>
        /// Prints rptEnvelope.rpt for every flagged row, with the joined ids as the StrIds
        /// parameter; this method has no catch of its own, so its errors reach the catch in
        /// btnPrint_Click.
        /// </summary>
        public void Print_MultipleEnvelope()
        {

            // Subtracting one here leaves the total row out of both the selection loop and the
            // reset loop.
            int c = dataGridView1.Rows.Count - 1;

            string strIds = "";
            int Count = 0;
            for (int i = 0; i < c; i++)
            {
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    long Id = 0;
                    Id = long.Parse(dataGridView1[2, i].Value.ToString());
                    strIds = strIds + Id.ToString() + ",";
                    Count++;

                }
            }
            // With no flagged row, only a warning is shown and the selection flags stay as they
            // are.
            if (Count == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            else
            {
                // Drops the trailing comma before the ids are passed as the StrIds parameter.
                strIds = strIds.Substring(0, strIds.Length - 1);

                ABM_6.Reports.Master.rptViewer ObjrptViewer = new ABM_6.Reports.Master.rptViewer();
                ObjrptViewer.ReportName = ("rptEnvelope.rpt");
                ObjrptViewer.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> LstParameterValue = new List<AmisysItem>();
                LstParameterValue.Add(new AmisysItem("StrIds", 0, strIds, 0));

                ObjrptViewer.ParameterList = LstParameterValue;
                ObjrptViewer.Show();

                chkSelectAll.Checked = false;
                for (int i = 0; i < c; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
        }
    }
}
