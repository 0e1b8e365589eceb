/*
 * Fills three filter combos, each starting with an "All" item of value 0, and reloads the grid
 * from the data layer with the chosen employee, month and year ids whenever the form is activated
 * or Show is clicked. Grid rows are added in the same order as the records in lstAttendence, so a
 * grid row index is also a list index, and Selected_Row depends on that. Edit passes the selected
 * record's month and year ids to a new frmAttendenceNew. Delete asks for confirmation, removes the
 * record by id and reloads. Each handler catches its own exceptions, shows the message and writes
 * it to the exception log.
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
    /// Lists the saved attendance rows (attendenceDL.ReadAllForEmployeeReport), narrowed by
    /// employee, month and year when chosen. Edit opens the row's month and year in
    /// frmAttendenceNew; Delete removes the row.
    /// </summary>
    public partial class frmAttendenceList : Form
    {
        string LogMessage;
        /// <summary>
        /// One data-layer object, built when the form is constructed, is shared by every handler.
        /// </summary>
        attendenceDL ObjAttendenceDL = new attendenceDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Holds the records currently shown, in grid row order. FillGV replaces it, and
        /// Selected_Row indexes it by the grid's current row.
        /// </summary>
        List<ABM6_Attendence.Defination.Attendence> lstAttendence = new List<ABM6_Attendence.Defination.Attendence>();

        public frmAttendenceList()
        {
            InitializeComponent();
        }

        private void frmAttendenceList_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                cmbEmployee.Items.Clear();
                // "All" comes first with value 0, so Chosen sends 0 as the filter whenever it is
                // selected.
                cmbEmployee.Items.Add(new AmisysItem("All", 0));
                List<Employee> lstEmp = ObjAttendenceDL.ReadAllForEmpname();
                // A null list leaves only "All" in the combo.
                if (lstEmp != null)
                {
                    foreach (Employee emp in lstEmp)
                    {
                        cmbEmployee.Items.Add(new AmisysItem(emp.Name__em_name, emp.Id__em_id));
                    }
                }
                cmbMonth.Items.Clear();
                cmbMonth.Items.Add(new AmisysItem("All", 0));
                List<monthnew> lstMonth = ObjAttendenceDL.ReadAllForMonthcombo();
                if (lstMonth != null)
                {
                    foreach (monthnew m in lstMonth)
                    {
                        cmbMonth.Items.Add(new AmisysItem(m.name__mn_month, m.id__mn_id));
                    }
                }
                cmbYear.Items.Clear();
                cmbYear.Items.Add(new AmisysItem("All", 0));
                List<year> lstYear = ObjAttendenceDL.ReadAllForYearcombo();
                if (lstYear != null)
                {
                    foreach (year y in lstYear)
                    {
                        cmbYear.Items.Add(new AmisysItem(y.YEAR__yr_year.ToString(), y.YRID__yr_id));
                    }
                }
                // Selecting "All" in all three combos makes the first FillGV, from Activated, run
                // with every filter at 0.
                cmbEmployee.SelectedIndex = 0;
                cmbMonth.SelectedIndex = 0;
                cmbYear.SelectedIndex = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Activated fires on first display and again whenever the form regains focus, so the grid
        /// is refetched with the current filters after returning from an edit.
        /// </summary>
        private void frmAttendenceList_Activated(object sender, EventArgs e)
        {
            FillGV();
        }

        /// <summary>
        /// Returns 0 when nothing is selected, the same as "All". The cast requires every combo
        /// item to be an AmisysItem.
        /// </summary>
        private static long Chosen(ComboBox cmb)
        {
            return cmb.SelectedItem == null ? 0 : ((AmisysItem)cmb.SelectedItem).Value;
        }

        public void FillGV()
        {
            try
            {
                dataGridView1.Rows.Clear();
                // The employee id stays long, while the month and year ids are narrowed to int.
                lstAttendence = ObjAttendenceDL.ReadAllForEmployeeReport(Chosen(cmbEmployee), (int)Chosen(cmbMonth), (int)Chosen(cmbYear));
                foreach (ABM6_Attendence.Defination.Attendence obj in lstAttendence)
                {
                    dataGridView1.Rows.Add(obj.EmployeeName, obj.MonthName, obj.YearName, obj.WORKINGDAYS__at_workingdays, obj.PRESENTDAYS__at_presentdays,
                        obj.ABSDYS__at_absdays, obj.NETPRESENTDAYS__at_netpresentdays, obj.ATSALARY__at_salary, obj.GROWSALARY__at_growsalary, obj.NETSALARY__at_netsalary);
                }
            }
            catch (Exception ex)
            {
                // Emptying the list after a failure makes Selected_Row return null for any rows
                // already added, so Edit and Delete then do nothing.
                lstAttendence = new List<ABM6_Attendence.Defination.Attendence>();
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnShow_Click(object sender, EventArgs e)
        {
            FillGV();
        }

        private ABM6_Attendence.Defination.Attendence Selected_Row()
        {
            // The count check covers grid rows that have no matching record, for example after the
            // reset in FillGV's catch.
            if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.Index >= lstAttendence.Count) { return null; }
            return lstAttendence[dataGridView1.CurrentRow.Index];
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                ABM6_Attendence.Defination.Attendence obj = Selected_Row();
                if (obj == null) { return; }
                frmAttendenceNew f = new frmAttendenceNew();
                f.MdiParent = this.MdiParent;
                // Show_Attendence fills its own combos when they are empty, so it does not rely on
                // the new form's Load having run.
                f.Show();
                // The new form opens the whole month and year sheet for every employee, not only
                // the selected record's employee.
                f.Show_Attendence(obj.MNID__at_mnid, obj.YRID__at_yrid);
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
                ABM6_Attendence.Defination.Attendence obj = Selected_Row();
                if (obj == null) { return; }
                if (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
                // Reloading after the delete keeps the grid rows and lstAttendence in step.
                ObjAttendenceDL.delete(obj.ATID__at_id);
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
