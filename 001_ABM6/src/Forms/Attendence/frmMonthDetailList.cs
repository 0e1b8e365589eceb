using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Attendence.Defination;
using ABM6_Attendence.DataLayer;

namespace ABM_6.Forms.Attendence
{
    /// <summary>
    /// Every month of the chosen year in one grid (monthdetailDL.ReadAllMonthDetail): Sundays and
    /// other holidays are typed in the grid, total holidays and working days follow, and Save
    /// stores all rows (SaveFromGrid: rows with an id are updated, the others added). Edit opens
    /// the current row in frmMonthDetailNew, Delete removes it while no attendance uses it.
    /// </summary>
    public partial class frmMonthDetailList : Form
    {
        string LogMessage;
        monthdetailDL ObjMonthDetailDL = new monthdetailDL(Program.MyCmp2, Program.oGlobal);
        List<monthdetail> lstDetail = new List<monthdetail>();

        public frmMonthDetailList()
        {
            InitializeComponent();
        }

        private void frmMonthDetailList_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                cmbYear.Items.Clear();
                List<year> lstYear = ObjMonthDetailDL.ReadAllForYearcombo();
                if (lstYear != null)
                {
                    foreach (year y in lstYear)
                    {
                        cmbYear.Items.Add(new AmisysItem(y.YEAR__yr_year.ToString(), y.YRID__yr_id));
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

        private void cmbYear_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGV();
        }

        public void FillGV()
        {
            try
            {
                dataGridView1.Rows.Clear();
                lstDetail = new List<monthdetail>();
                if (cmbYear.SelectedItem == null) { return; }
                AmisysItem Year = (AmisysItem)cmbYear.SelectedItem;
                List<monthdetail> lst = ObjMonthDetailDL.ReadAllMonthDetail(Year.Value);
                if (lst == null) { return; }
                foreach (monthdetail obj in lst)
                {
                    obj.YEARID__md_yr_id = (int)Year.Value;
                    obj.yearName = Year.Text;
                    lstDetail.Add(obj);
                    dataGridView1.Rows.Add(obj.MonthName, obj.TOTALDAYS__md_totaldays, obj.SUNDAYS__md_sundays, obj.OTHERHOLIDAYS__md_otherholidays, obj.TOTALHOLIDAYS__md_totalholidays, obj.WORKINGDAYS__md_workingdays);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private static int ToInt(object Value)
        {
            int result;
            int.TryParse(Value == null ? "" : Value.ToString().Trim(), out result);
            return result;
        }

        /// <summary>Takes the typed days of row i into its record and shows its totals.</summary>
        public void Calculate(int i)
        {
            monthdetail obj = lstDetail[i];
            obj.SUNDAYS__md_sundays = ToInt(dataGridView1["MD_Sundays", i].Value);
            obj.OTHERHOLIDAYS__md_otherholidays = ToInt(dataGridView1["MD_OtherHolidays", i].Value);
            obj.TOTALHOLIDAYS__md_totalholidays = obj.SUNDAYS__md_sundays + obj.OTHERHOLIDAYS__md_otherholidays;
            obj.WORKINGDAYS__md_workingdays = obj.TOTALDAYS__md_totaldays - obj.TOTALHOLIDAYS__md_totalholidays;
            dataGridView1["MD_TotalHolidays", i].Value = obj.TOTALHOLIDAYS__md_totalholidays;
            dataGridView1["MD_WorkingDays", i].Value = obj.WORKINGDAYS__md_workingdays;
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.RowIndex < lstDetail.Count)
            {
                Calculate(e.RowIndex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (lstDetail.Count == 0) { return; }
                for (int i = 0; i < lstDetail.Count; i++)
                {
                    Calculate(i);
                    if (lstDetail[i].WORKINGDAYS__md_workingdays < 0)
                    {
                        MessageBox.Show("Holidays are more than the days of " + lstDetail[i].MonthName + ".", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                if (ObjMonthDetailDL.SaveFromGrid(lstDetail) > 0)
                {
                    LogMessage = "Record Saved Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                }
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private long Selected_Id()
        {
            if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.Index >= lstDetail.Count) { return 0; }
            return lstDetail[dataGridView1.CurrentRow.Index].ID__md_id;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                long Id = Selected_Id();
                if (Id == 0) { return; }
                frmMonthDetailNew f = new frmMonthDetailNew();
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
                if (ObjMonthDetailDL.Is_Validation(Id))
                {
                    MessageBox.Show("This month detail is in use, it cannot be deleted.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                ObjMonthDetailDL.delete(Id);
                FillGV();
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
            this.Close();
        }
    }
}
