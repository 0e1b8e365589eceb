/*
 * Lists color records in a grid and lets the user open one for viewing or editing, or delete it.
 * Each activation rebuilds the grid columns through AmiGridView, reloads every row from
 * ColorMaster into the shared DataTable dt, and rebuilds the program-wide context menu so its
 * View, Edit and Delete items call this form's handlers. View, Edit and Delete pick a record in
 * one of two ways, chosen by Program.oGlobal.CurrentRowFlag: with "T" the user ticks exactly one
 * row in the first column and Get_Selected_Invoices finds it; otherwise the highlighted row is
 * used. The id read from the CM_Id column goes into GvId, which frmColorNew or DELETE_Function
 * then acts on. The search box hands the grid, itself and dt to AmiGridView.Serch_New on each text
 * change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ABM_6.Properties;
using Weldano;
using ClassLibrary1;
using ABM6_Account.Defination;
using ABM6_Voucher;

namespace ABM_6.Forms.Account
{
    public partial class frmColorList : Form
    {
        /// <summary>
        /// A value of -1 means no row is pending. View, Edit, Delete and Get_Selected_Invoices set
        /// it to the grid row they chose, and the Activated handler puts it back to -1.
        /// </summary>
        public int intRow = -1;
        string LogMessage;
        /// <summary>
        /// Data access object behind ReadAll and Delete. It is created once per form instance from
        /// the shared company and global objects.
        /// </summary>
        ColorMaster ObjColorMaster = new ColorMaster(Program.MyCmp2,Program.oGlobal);
        public int GrpId;
        /// <summary>
        /// Id of the chosen record, read from the CM_Id column. View, Edit and Delete set it, and
        /// DELETE_Function deletes whatever it holds.
        /// </summary>
        public long GvId;
        /// <summary>
        /// UpdateFlag is set to "E" only by Edit. UpdateId takes GvId in both View and Edit.
        /// </summary>
        public string UpdateFlag, DataField, DataField1;
        public long UpdateId;
        public string AccType, DataValue;
        public frmColorList()
        {
            InitializeComponent();
        }


        public void AddColumns()
        {
            try
            {
                // Columns are cleared first so that repeated activations do not add a second set
                // of columns.
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Column layout comes from AmiGridView.SetGridViewList under the key "ColorList".
                // The rest of the form reads the tick from column 0 and the id from a column named
                // CM_Id, so that layout has to provide both.
                Weldano.AmiGridView.SetGridViewList("ColorList", ref dataGridView1,"T");
                dataGridView1.AllowUserToDeleteRows = false;
                // With AutoGenerateColumns off, binding dt in FillGV adds no columns of its own
                // beyond those set up here.
                dataGridView1.AutoGenerateColumns = false;
                // Keeping the new-row placeholder is why every loop and check in this form stops
                // at Rows.Count - 1: the last grid row is that empty placeholder and holds no
                // CM_Id.
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {

                // Every handler here catches exceptions the same way. The message names the form
                // and the running method, is shown to the user and is written to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        DataTable dt;
        public void FillGV(long GrpId)
        {
            try
            {
                // A fresh table replaces the one the search handlers use, so they always work on
                // the latest load.
                dt=new DataTable();
                ObjColorMaster.ReadAll(ref dt);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                // The last row, which is the new-row placeholder, gets the program-wide last-row
                // colours.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
      

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmColorList_Load(object sender, EventArgs e)
        {
            try
            {
                // Load only applies the theme and user rights. Columns and rows are loaded in the
                // Activated handler, which also runs when the form first appears.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {

            try
            {
                int SelRecs=0;
                // With CurrentRowFlag "T" the record comes from the ticked rows. Any other value
                // uses the highlighted row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref SelRecs, ref GvId);
                    // Exactly one tick is required. With rows 1 and 3 ticked, SelRecs comes back
                    // as 2 and this warning is shown; with nothing ticked it comes back as 0 and
                    // the same warning is shown.
                    if (SelRecs > 1 || SelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        // All ticks are cleared so the user starts the selection again. This loop
                        // also covers the placeholder row.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Focus goes to column 0 of the current row, the only column that
                        // CellEnter makes editable.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    // The placeholder row at the end has no record, so choosing it does nothing.
                    if ((dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["CM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId);
             
                frmColorNew f=new frmColorNew();
                f.SaveFlag = "Edit";
                UpdateFlag = "E";
                UpdateId = GvId;
                f.AccId = GvId;
                f.MdiParent = this.MdiParent;
                // The detail form opens as a child of the same MDI parent. It is shown first, and
                // then Fill_ControlsWithData loads record AccId into it.
                f.Show();
                f.Fill_ControlsWithData();
                
             

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int SelRecs=0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    
                    Get_Selected_Invoices(ref SelRecs, ref GvId);
                    if (SelRecs > 1 || SelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    if ((dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["CM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // Only Yes deletes. No just logs that the user declined.
                DialogResult result = System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;

                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public  void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                string KeepMsg = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                if (KeepMsg == "T") { KeepMsg = "Y"; }

                // Deletes the record whose id is in GvId, so a caller has to set GvId first, as
                // btnDelete_Click does.
                ObjColorMaster.Delete(GvId);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The grid is reloaded from ColorMaster so the deleted row disappears.
                FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Confirmation is asked only when MasterListCancelFlag in the company INI file is
                // "T". If the key is missing it reads as "F", and the form closes at once.
                string MsgFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterListCancelFlag", "F");

                if (MsgFlag == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to Close the Group List ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmColorList_Activated(object sender, EventArgs e)
        {
           
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // CancelButton makes Escape click btnCancel, so Escape goes through the same
                // optional confirmation.
                this.CancelButton = btnCancel;
                Program.FormTypeFlag = "L";

                // Activated fires each time the form regains focus, including on return from
                // frmColorNew. The grid is therefore rebuilt and reloaded every time, which shows
                // changes made in the detail form but also clears any ticks.
                AddColumns();//Add Columns and Property to DataGridView.
                FillGV(GrpId);// Add Rows to DataGridView

                dataGridView1.Focus();
                // A non-negative intRow means View, Edit or Delete ran just before this
                // activation, for example when returning from the detail form. The grid has been
                // reloaded, so the flag is reset; the shared context menu is still built again
                // below, as another form may have refilled it since.
                if (intRow >= 0)
                {
                    intRow = -1;
                }
                
                // The context menu strip is shared program-wide, so it is cleared before this
                // form's three items are added and attached to the grid.
                Program.oGlobal.CMenuStrip.Items.Clear();

                Program.oGlobal.CMenuStrip.Items.Add("&View", Resources.View, btnView_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Resources.Delete, btnDelete_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                Program.FormTypeFlag = "L";
                
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
     }

        private void frmColorList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    CancelButton = btnCancel;
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            
            try
            {
                int SelRecs=0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    
                    Get_Selected_Invoices(ref SelRecs, ref GvId);
                    if (SelRecs > 1 || SelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    if ((dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index))
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["CM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // The selection works as in Edit, but the detail form opens with SaveFlag "View"
                // and UpdateFlag is left unchanged.
                frmColorNew f=new frmColorNew();
                f.SaveFlag = "View";
                UpdateId = GvId;
                f.AccId = GvId;
                f.MdiParent = this.MdiParent;
                f.Show();
                f.Fill_ControlsWithData();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                // When the box is left empty, the placeholder text is put back and the grid is
                // rebound to an unfiltered view of dt, so every row shows again.
                if (txtSerch.Text.Length.Equals(0))
                {
                    // Setting this text raises TextChanged, and the check there skips it, so the
                    // placeholder is never searched for.
                    txtSerch.Text = "type what you looking";
                    DataView mCategory = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = mCategory;
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Searching runs on every change except when the text is the placeholder set by
            // txtSerch_Leave.
            if (txtSerch.Text != "type what you looking")
            {
                AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);

            }
        }

        private void frmColorList_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A closed form cannot be shown again, so the shared reference is replaced by a new
            // instance for the next time the list opens.
            Program.frmZColorList = new frmColorList();
        }


        /// <summary>
        /// Counts the rows whose first column is ticked and returns the CM_Id of the last one
        /// counted. intRow is also set to that row, which the Activated handler resets.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                // RecCnt includes the placeholder row, and the loop skips it by stopping at RecCnt
                // - 1.
                int RecCnt = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < RecCnt - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        intID =long.Parse(dataGridView1["CM_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        // Counting stops at two because callers only need to know whether exactly
                        // one row is ticked. With rows 1, 3 and 4 ticked, the loop breaks at row 3
                        // with a count of 2 and intID holding row 3's id.
                        if (intSelRecs > 1)
                            break;
                    }
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            int Totalrecs, i;
            // Ticks are written as 1 and 0, and Get_Selected_Invoices reads them back through
            // Convert.ToBoolean, which gives true for 1 and false for 0. The placeholder row is
            // left untouched.
            if (chkSelectAll.Checked == true)
            {
                Totalrecs = dataGridView1.Rows.Count;
                for (i = 0; i < Totalrecs - 1; i++)
                {
                    dataGridView1[0, i].Value = 1;
                }
            }
            else if (chkSelectAll.Checked == false)
            {
                Totalrecs = dataGridView1.Rows.Count;
                for (i = 0; i < Totalrecs - 1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int CurrRow = e.RowIndex;
            // Only column 0 of a real row is editable. The grid becomes writable on entering such
            // a cell and read-only on any other cell, so users can tick rows but not change data,
            // and the placeholder row cannot be ticked.
            if (e.ColumnIndex == 0 && CurrRow != dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = false;
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

       
    }
}
