using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The list of the item masters: the records a screen reads (item groups, sub groups, items,
    /// godowns), filtered by name, with New, Edit and Delete. Each master's list is this list over
    /// its own read, entry screen and delete, as the account list is for agents and salesmen.
    /// Columns: the id, Sr.No, Name, Display Name and three columns each list names.
    /// </summary>
    public partial class frmItemMasterList : Form
    {
        protected string LogMessage;
        public long GvId = 0;

        public frmItemMasterList()
        {
            InitializeComponent();
            // The screens over this one go by their own name (the title the theme shows, the menu's
            // cache).
            Name = GetType().Name;
        }

        /// <summary>The rows of the list: id, name, display name and the three other columns.</summary>
        protected virtual List<object[]> Read_Rows(string Name)
        {
            return new List<object[]>();
        }

        /// <summary>Opens the entry screen for a new record (Id 0) or to edit record Id.</summary>
        protected virtual void Open_Entry(long Id, string SaveFlag)
        {
        }

        /// <summary>Deletes record Id; false (with nothing deleted) when something still uses it.</summary>
        protected virtual bool Delete_Record(long Id)
        {
            return false;
        }

        public void FillGv()
        {
            try
            {
                dataGridView1.Rows.Clear();
                List<object[]> lstRows = Read_Rows(txtName.Text.Trim());
                for (int i = 0; i < lstRows.Count; i++)
                {
                    dataGridView1.Rows.Add(lstRows[i][0], i + 1, lstRows[i][1], lstRows[i][2], lstRows[i][3], lstRows[i][4], lstRows[i][5]);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>The id of the current row; 0 with no row.</summary>
        public long Get_CurrentId()
        {
            if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.Index >= dataGridView1.Rows.Count
                || dataGridView1["Id", dataGridView1.CurrentRow.Index].Value == null)
            {
                return 0;
            }
            return Convert.ToInt64(dataGridView1["Id", dataGridView1.CurrentRow.Index].Value);
        }

        /// <summary>
        /// The menu keeps this screen to show it again while it has a Name: once closed (and
        /// disposed) it is let go, so the next menu click makes a new one.
        /// </summary>
        protected void frmItemMasterList_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Program.frmZItemList == this)
            {
                Program.frmZItemList = null;
            }
            if (Program.frmZItemsubGroupList == this)
            {
                Program.frmZItemsubGroupList = null;
            }
        }

        protected void frmItemMasterList_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Each return to the list (after an entry screen closes) reloads it.</summary>
        protected void frmItemMasterList_Activated(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            FillGv();
        }

        protected void btnFilter_Click(object sender, EventArgs e)
        {
            FillGv();
        }

        protected void btnNew_Click(object sender, EventArgs e)
        {
            try
            {
                Open_Entry(0, "New");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        protected void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                GvId = Get_CurrentId();
                if (GvId == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId);
                Open_Entry(GvId, "Edit");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        protected void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                GvId = Get_CurrentId();
                if (GvId == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    return;
                }
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                if (Delete_Record(GvId))
                {
                    LogMessage = "Record Deleted Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Program.oGlobal.objLog.WriteLog(LogMessage);
                FillGv();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                btnEdit_Click(sender, e);
            }
        }
    }
}
