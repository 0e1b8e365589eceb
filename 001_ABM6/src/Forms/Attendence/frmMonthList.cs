using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Attendence.Defination;
using ABM6_Attendence.DataLayer;

namespace ABM_6.Forms.Attendence
{
    /// <summary>
    /// Lists the months of month_master through MonthNewDL; Edit opens frmMonthNew on the
    /// current row, Delete removes a month no month detail or attendance row uses.
    /// </summary>
    public partial class frmMonthList : Form
    {
        string LogMessage;
        MonthNewDL ObjMonthDL = new MonthNewDL(Program.MyCmp2, Program.oGlobal);

        public frmMonthList()
        {
            InitializeComponent();
        }

        private void frmMonthList_Activated(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGV()
        {
            dataGridView1.Rows.Clear();
            List<monthnew> lst = ObjMonthDL.readall();
            if (lst == null) { return; }
            foreach (monthnew obj in lst)
            {
                dataGridView1.Rows.Add(obj.id__mn_id, obj.name__mn_month, obj.tataldays__mn_totaldays);
            }
        }

        private long Selected_Id()
        {
            if (dataGridView1.CurrentRow == null) { return 0; }
            return long.Parse(dataGridView1["MN_Id", dataGridView1.CurrentRow.Index].Value.ToString());
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            frmMonthNew f = new frmMonthNew();
            f.SaveFlag = "New";
            f.MdiParent = this.MdiParent;
            f.Show();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                long Id = Selected_Id();
                if (Id == 0) { return; }
                frmMonthNew f = new frmMonthNew();
                f.SaveFlag = "Edit";
                f.Id = Id;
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

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                long Id = Selected_Id();
                if (Id == 0) { return; }
                if (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                DELETE_Function(Id);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void DELETE_Function(long Id)
        {
            if (ObjMonthDL.Is_Validation(Id))
            {
                MessageBox.Show("This month is in use, it cannot be deleted.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (ObjMonthDL.delete(Id) == 1)
            {
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
            }
            FillGV();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
