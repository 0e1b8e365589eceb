/*
 * Runs a monthly attendance sheet. The month and year combos are filled on Load, or by
 * Show_Attendence when they are still empty. FillGV fetches one record per employee and adds one
 * grid row per record, so lstAttendence and the grid rows share indices; Calculate and Save depend
 * on that. Ending a cell edit runs Calculate for that row, which copies the typed cells into the
 * record, recomputes the derived values and writes them back into the read-only columns. Save
 * recalculates every row, checks present days, dates any undated record, hands the whole list to
 * SaveFromGrid and then reloads.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Attendence.Defination;
using ABM6_Attendence.DataLayer;

namespace ABM_6.Forms.Attendence
{
    /// <summary>
    /// The monthly attendance and salary sheet: for the chosen month and year every employee gets
    /// one grid row (attendenceDL.ReadAllForGridview; unsaved rows start at full attendance and
    /// full pay). Present days, left-mark deduction days, two additions and two deductions are
    /// typed; absent days, net present days, gross salary (salary / working days x net present
    /// days), round off and net salary follow. Save stores every row (SaveFromGrid).
    /// </summary>
    public partial class frmAttendenceNew : Form
    {
        string LogMessage;
        /// <summary>
        /// One data-layer object is shared by loading and saving.
        /// </summary>
        attendenceDL ObjAttendenceDL = new attendenceDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Records of the sheet, one per grid row in the same order. FillGV replaces this list, and
        /// Calculate reads and changes its entries.
        /// </summary>
        List<ABM6_Attendence.Defination.Attendence> lstAttendence = new List<ABM6_Attendence.Defination.Attendence>();

        public frmAttendenceNew()
        {
            InitializeComponent();
        }

        private void frmAttendenceNew_Load(object sender, EventArgs e)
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

        /// <summary>
        /// Unlike the list form there is no "All" item, and nothing is selected afterwards, so Show
        /// warns until both a month and a year are chosen.
        /// </summary>
        public void FillCombo()
        {
            cmbMonth.Items.Clear();
            List<monthnew> lstMonth = ObjAttendenceDL.ReadAllForMonthcombo();
            if (lstMonth != null)
            {
                foreach (monthnew m in lstMonth)
                {
                    cmbMonth.Items.Add(new AmisysItem(m.name__mn_month, m.id__mn_id));
                }
            }
            cmbYear.Items.Clear();
            List<year> lstYear = ObjAttendenceDL.ReadAllForYearcombo();
            if (lstYear != null)
            {
                foreach (year y in lstYear)
                {
                    AmisysItem item = new AmisysItem(y.YEAR__yr_year.ToString(), y.YRID__yr_id);
                    // Value carries the year's id and Value2 carries the year number itself.
                    // FillGV passes both values to the data layer.
                    item.Value2 = y.YEAR__yr_year;
                    cmbYear.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Every item is checked, so the last match wins. If no item matches, the current selection
        /// stays unchanged.
        /// </summary>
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

        /// <summary>Opens the sheet of the given month and year (the list's Edit).</summary>
        public void Show_Attendence(long MonthId, long YearId)
        {
            if (cmbMonth.Items.Count == 0) { FillCombo(); }
            Pick_Item(cmbMonth, MonthId);
            Pick_Item(cmbYear, YearId);
            FillGV();
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            FillGV();
        }

        public void FillGV()
        {
            try
            {
                dataGridView1.Rows.Clear();
                // The list is cleared before the selection check, so a rejected Show leaves no old
                // records to be saved.
                lstAttendence = new List<ABM6_Attendence.Defination.Attendence>();
                if (cmbMonth.SelectedItem == null || cmbYear.SelectedItem == null)
                {
                    MessageBox.Show("Please select the month and the year.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                AmisysItem Month = (AmisysItem)cmbMonth.SelectedItem;
                AmisysItem Year = (AmisysItem)cmbYear.SelectedItem;
                // The arguments are the month id, the year id and the year number (Value2).
                List<ABM6_Attendence.Defination.Attendence> lst = ObjAttendenceDL.ReadAllForGridview((int)Month.Value, (int)Year.Value, (int)Year.Value2);
                // A null result leaves both the grid and the list empty, so Save does nothing.
                if (lst == null) { return; }
                foreach (ABM6_Attendence.Defination.Attendence obj in lst)
                {
                    lstAttendence.Add(obj);
                    // Values are passed by position, so their order must match the grid's column
                    // order.
                    dataGridView1.Rows.Add(obj.EmployeeName, obj.ATSALARY__at_salary, obj.WORKINGDAYS__at_workingdays, obj.PRESENTDAYS__at_presentdays,
                        obj.ABSDYS__at_absdays, obj.LEFTMARKS__at_leftmark, obj.LMDEDUCTION__at_lmdeduction, obj.NETPRESENTDAYS__at_netpresentdays,
                        obj.GROWSALARY__at_growsalary, obj.Addname1__at_addname1, obj.ADD1__at_add1, obj.Addname2__at_addname2, obj.ADD2__at_add2,
                        obj.Dedname1__at_dedname1, obj.DED1__at_ded1, obj.Dedname2__at_dedname2, obj.DED2__at_ded2, obj.Roundoff__at_roundoff,
                        obj.NETSALARY__at_netsalary, obj.Remarks__at_remarks);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Blank, null or non-numeric cells read as 0, because TryParse sets the out value to 0
        /// when it fails. Parsing uses the current culture.
        /// </summary>
        private double Cell(string Column, int Row)
        {
            double value;
            object cell = dataGridView1[Column, Row].Value;
            double.TryParse(cell == null ? "" : cell.ToString().Trim(), out value);
            return value;
        }

        private string CellText(string Column, int Row)
        {
            object cell = dataGridView1[Column, Row].Value;
            return cell == null ? "" : cell.ToString().Trim();
        }

        /// <summary>Takes the typed values of row i into its record and works out its totals.</summary>
        public void Calculate(int i)
        {
            // i must be a valid index for both lstAttendence and the grid rows.
            ABM6_Attendence.Defination.Attendence obj = lstAttendence[i];
            obj.PRESENTDAYS__at_presentdays = Cell("AT_PresentDays", i);
            // Left marks are truncated toward zero, so 2.7 becomes 2.
            obj.LEFTMARKS__at_leftmark = (int)Cell("AT_LeftMark", i);
            obj.LMDEDUCTION__at_lmdeduction = Cell("AT_LMDeduction", i);
            obj.Addname1__at_addname1 = CellText("AT_AddName1", i);
            obj.ADD1__at_add1 = Cell("AT_Add1", i);
            obj.Addname2__at_addname2 = CellText("AT_AddName2", i);
            obj.ADD2__at_add2 = Cell("AT_Add2", i);
            obj.Dedname1__at_dedname1 = CellText("AT_DedName1", i);
            obj.DED1__at_ded1 = Cell("AT_Ded1", i);
            obj.Dedname2__at_dedname2 = CellText("AT_DedName2", i);
            obj.DED2__at_ded2 = Cell("AT_Ded2", i);
            obj.Remarks__at_remarks = CellText("AT_Remarks", i);

            // Example: salary 30000, 30 working days, 28 present and an LM deduction of 1 give 2
            // absent days and 27 net present days. Gross is then 30000 / 30 x 27 = 27000. With an
            // addition of 150.4, Net is 27150.4, the net salary is 27150 and the round off is
            // -0.4.
            obj.ABSDYS__at_absdays = obj.WORKINGDAYS__at_workingdays - obj.PRESENTDAYS__at_presentdays;
            obj.NETPRESENTDAYS__at_netpresentdays = obj.PRESENTDAYS__at_presentdays - obj.LMDEDUCTION__at_lmdeduction;
            obj.GROWSALARY__at_growsalary = 0;
            // With zero working days the gross stays 0 instead of becoming infinite or NaN from
            // dividing by zero.
            if (obj.WORKINGDAYS__at_workingdays > 0)
            {
                obj.GROWSALARY__at_growsalary = Math.Round(obj.ATSALARY__at_salary / obj.WORKINGDAYS__at_workingdays * obj.NETPRESENTDAYS__at_netpresentdays, 2);
            }
            double Net = obj.GROWSALARY__at_growsalary + obj.ADD1__at_add1 + obj.ADD2__at_add2 - obj.DED1__at_ded1 - obj.DED2__at_ded2;
            // AwayFromZero turns 27150.5 into 27151, where the default banker's rounding would
            // give 27150.
            obj.NETSALARY__at_netsalary = Math.Round(Net, 0, MidpointRounding.AwayFromZero);
            // The round off is the rounded net minus the unrounded net, so it is positive when the
            // net was rounded up.
            obj.Roundoff__at_roundoff = Math.Round(obj.NETSALARY__at_netsalary - Net, 2);

            dataGridView1["AT_AbsDays", i].Value = obj.ABSDYS__at_absdays;
            dataGridView1["AT_NetPresentDays", i].Value = obj.NETPRESENTDAYS__at_netpresentdays;
            dataGridView1["AT_GrowSalary", i].Value = obj.GROWSALARY__at_growsalary;
            dataGridView1["AT_Roundoff", i].Value = obj.Roundoff__at_roundoff;
            dataGridView1["AT_NetSalary", i].Value = obj.NETSALARY__at_netsalary;
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Excludes the header row (index -1) and any row without a matching record.
            if (e.RowIndex >= 0 && e.RowIndex < lstAttendence.Count)
            {
                Calculate(e.RowIndex);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is saved until a sheet has been shown.
                if (lstAttendence.Count == 0) { return; }
                for (int i = 0; i < lstAttendence.Count; i++)
                {
                    // Recalculating every row first makes the records reflect the grid, including
                    // rows whose cells were never edited.
                    Calculate(i);
                    // The first row with present days outside 0 to the working days stops the save
                    // and nothing is stored. Rows before it have still been recalculated in
                    // memory.
                    if (lstAttendence[i].PRESENTDAYS__at_presentdays > lstAttendence[i].WORKINGDAYS__at_workingdays || lstAttendence[i].PRESENTDAYS__at_presentdays < 0)
                    {
                        MessageBox.Show("Present days of " + lstAttendence[i].EmployeeName + " must be between 0 and the working days.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // DateTime.MinValue is the default value of a DateTime, so only undated
                    // records get the current time and existing dates are kept.
                    if (lstAttendence[i].Date__at_date == DateTime.MinValue)
                    {
                        lstAttendence[i].Date__at_date = DateTime.Now;
                    }
                }
                // The whole sheet is stored in one call.
                ObjAttendenceDL.SaveFromGrid(lstAttendence);
                LogMessage = "Record Saved Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // Reloading from storage makes the grid show what was actually saved.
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
