using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Attendence.Defination;
using ABM6_Attendence.DataLayer;

namespace ABM_6.Forms.Attendence
{
    /// <summary>
    /// The calendar of one month of one year (monthdetail_master): Sundays and other holidays
    /// give the total holidays, and the month's days less those give the working days that the
    /// attendance screen starts from. Saved through monthdetailDL.
    /// </summary>
    public partial class frmMonthDetailNew : Form
    {
        string LogMessage;
        public string SaveFlag = "New";
        public long Id;
        monthdetailDL ObjMonthDetailDL = new monthdetailDL(Program.MyCmp2, Program.oGlobal);

        public frmMonthDetailNew()
        {
            InitializeComponent();
        }

        private void frmMonthDetailNew_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                FillCombo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillCombo()
        {
            cmbMonth.Items.Clear();
            List<monthnew> lstMonth = ObjMonthDetailDL.ReadAllForMonthcombo();
            if (lstMonth != null)
            {
                foreach (monthnew m in lstMonth)
                {
                    AmisysItem item = new AmisysItem(m.name__mn_month, m.id__mn_id);
                    item.Value2 = m.tataldays__mn_totaldays;
                    cmbMonth.Items.Add(item);
                }
            }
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

        private static void Pick_Item(ComboBox cmb, long Value)
        {
            for (int i = 0; i < cmb.Items.Count; i++)
            {
                if (((AmisysItem)cmb.Items[i]).Value == Value)
                {
                    cmb.SelectedIndex = i;
                }
            }
        }

        public void Fill_ControlsWithData()
        {
            try
            {
                if (cmbMonth.Items.Count == 0) { FillCombo(); }
                monthdetail obj = ObjMonthDetailDL.Read(Id);
                if (obj == null) { return; }
                Pick_Item(cmbYear, obj.YEARID__md_yr_id);
                Pick_Item(cmbMonth, obj.MNID__md_mn_id);
                txtTotalDays.Text = obj.TOTALDAYS__md_totaldays.ToString();
                txtSundays.Text = obj.SUNDAYS__md_sundays.ToString();
                txtOtherHolidays.Text = obj.OTHERHOLIDAYS__md_otherholidays.ToString();
                Calculate();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private static int ToInt(string Text)
        {
            int value;
            int.TryParse(Text.Trim(), out value);
            return value;
        }

        /// <summary>Total holidays = Sundays + other holidays; working days = total days - holidays.</summary>
        public void Calculate()
        {
            int TotalHolidays = ToInt(txtSundays.Text) + ToInt(txtOtherHolidays.Text);
            txtTotalHolidays.Text = TotalHolidays.ToString();
            txtWorkingDays.Text = (ToInt(txtTotalDays.Text) - TotalHolidays).ToString();
        }

        private void cmbMonth_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbMonth.SelectedItem == null) { return; }
            txtTotalDays.Text = ((AmisysItem)cmbMonth.SelectedItem).Value2.ToString();
            Calculate();
        }

        private void txtDays_TextChanged(object sender, EventArgs e)
        {
            Calculate();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (cmbYear.SelectedItem == null)
                {
                    MessageBox.Show("Please select the year.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbYear.Focus();
                    return;
                }
                if (cmbMonth.SelectedItem == null)
                {
                    MessageBox.Show("Please select the month.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbMonth.Focus();
                    return;
                }
                Calculate();
                if (ToInt(txtWorkingDays.Text) < 0)
                {
                    MessageBox.Show("Holidays are more than the days of the month.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtSundays.Focus();
                    return;
                }
                AmisysItem Year = (AmisysItem)cmbYear.SelectedItem;
                AmisysItem Month = (AmisysItem)cmbMonth.SelectedItem;
                if (ObjMonthDetailDL.duplicate(Month.Value, (int)Year.Value, SaveFlag == "New" ? 0 : Id) > 0)
                {
                    MessageBox.Show("This month of this year already exists.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbMonth.Focus();
                    return;
                }
                monthdetail obj = new monthdetail();
                obj.ID__md_id = (int)Id;
                obj.YEARID__md_yr_id = (int)Year.Value;
                obj.yearName = Year.Text;
                obj.MNID__md_mn_id = (int)Month.Value;
                obj.MonthName = Month.Text;
                obj.TOTALDAYS__md_totaldays = ToInt(txtTotalDays.Text);
                obj.SUNDAYS__md_sundays = ToInt(txtSundays.Text);
                obj.OTHERHOLIDAYS__md_otherholidays = ToInt(txtOtherHolidays.Text);
                obj.TOTALHOLIDAYS__md_totalholidays = ToInt(txtTotalHolidays.Text);
                obj.WORKINGDAYS__md_workingdays = ToInt(txtWorkingDays.Text);
                if (ObjMonthDetailDL.Save(obj, SaveFlag) == 1)
                {
                    LogMessage = "Record Saved Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    if (SaveFlag == "Edit")
                    {
                        this.Close();
                        return;
                    }
                    cmbMonth.SelectedIndex = -1;
                    txtTotalDays.Text = "";
                    txtSundays.Text = "";
                    txtOtherHolidays.Text = "";
                    cmbMonth.Focus();
                }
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
