/*
 * Lists saved attendance rows filtered by employee, month and year, and turns a chosen subset into
 * a printed report. Load fills the three combo boxes, each led by an "All" item of value 0,
 * selects those items and calls FillGV; Show reruns FillGV with the current choices. FillGV keeps
 * lstAttendence in step with the grid, one row per list entry in the same order, and Selected_Ids
 * relies on that to map a row index to its at_id. Print ends any cell edit, collects the ids,
 * fills rpt_Emp through the data layer and then opens the viewer with a query on that table.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Attendence.Defination;
using ABM6_Attendence.DataLayer;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Attendence
{
    /// <summary>
    /// The employee summary report: the saved attendance rows of the chosen employee, month and
    /// year (attendenceDL.ReadAllForEmployeeReport). Print puts the ticked rows (all rows when
    /// none is ticked) into rpt_Emp (InsertData_InRptEmp) and shows them in the report viewer.
    /// </summary>
    public partial class frmEmployeeReport : Form
    {
        string LogMessage;
        attendenceDL ObjAttendenceDL = new attendenceDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Parallel to the grid rows: Selected_Ids reads the grid at list positions, so code that
        /// adds, removes or sorts grid rows without changing this list breaks the row-to-id
        /// mapping.
        /// </summary>
        List<ABM6_Attendence.Defination.Attendence> lstAttendence = new List<ABM6_Attendence.Defination.Attendence>();

        public frmEmployeeReport()
        {
            InitializeComponent();
        }

        private void frmEmployeeReport_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                cmbEmployee.Items.Clear();
                // The "All" item carries value 0, and that 0 is what the data layer receives for
                // this filter when it is chosen.
                cmbEmployee.Items.Add(new AmisysItem("All", 0));
                List<Employee> lstEmp = ObjAttendenceDL.ReadAllForEmpname();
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
                // Selecting index 0 in all three boxes before FillGV makes the first load run with
                // every filter on "All".
                cmbEmployee.SelectedIndex = 0;
                cmbMonth.SelectedIndex = 0;
                cmbYear.SelectedIndex = 0;
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the Value of the selected item, or 0 when nothing is selected, the same value
        /// "All" carries, so both reach the data layer alike.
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
                // Month and year values are narrowed to int for the data layer, while the employee
                // value stays long.
                lstAttendence = ObjAttendenceDL.ReadAllForEmployeeReport(Chosen(cmbEmployee), (int)Chosen(cmbMonth), (int)Chosen(cmbYear));
                foreach (ABM6_Attendence.Defination.Attendence obj in lstAttendence)
                {
                    dataGridView1.Rows.Add(false, obj.EmployeeName, obj.MonthName, obj.YearName, obj.WORKINGDAYS__at_workingdays, obj.PRESENTDAYS__at_presentdays,
                        obj.ABSDYS__at_absdays, obj.NETPRESENTDAYS__at_netpresentdays, obj.ATSALARY__at_salary, obj.GROWSALARY__at_growsalary, obj.NETSALARY__at_netsalary);
                }
            }
            catch (Exception ex)
            {
                // Resetting the list keeps it in step with the cleared or partly filled grid; with
                // an empty list Selected_Ids returns "" and Print reports no record.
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

        /// <summary>The at_id list of the ticked rows, or of every row when none is ticked.</summary>
        public string Selected_Ids()
        {
            List<string> ids = new List<string>();
            for (int i = 0; i < lstAttendence.Count; i++)
            {
                // Rows are added with false in this column, and Convert.ToBoolean turns a null
                // value into false too, so only ticked rows pass. Example: ids 5, 8, 9 with only
                // the second row ticked give "8"; with none ticked the loop below gives "5,8,9".
                if (Convert.ToBoolean(dataGridView1["AT_Select", i].Value))
                {
                    ids.Add(lstAttendence[i].ATID__at_id.ToString());
                }
            }
            if (ids.Count == 0)
            {
                foreach (ABM6_Attendence.Defination.Attendence obj in lstAttendence)
                {
                    ids.Add(obj.ATID__at_id.ToString());
                }
            }
            return string.Join(",", ids);
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Commits a check box still being edited, so the last click on AT_Select is
                // already in the cell Value before Selected_Ids reads it.
                dataGridView1.EndEdit();
                string ids = Selected_Ids();
                if (ids == "")
                {
                    MessageBox.Show("No record to print.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // rpt_Emp must be filled before the viewer opens, because the StrQuery passed to
                // it selects from that table, ordered by employee name, then year id, then month
                // id.
                ObjAttendenceDL.InsertData_InRptEmp(ids);

                rptViewer ofrmReportViewer = new rptViewer();
                List<AmisysItem> lstReportParameters = new List<AmisysItem>();
                AmisysItem Query = new AmisysItem();
                Query.Text = "StrQuery";
                Query.Text2 = "select * from rpt_Emp order by EM_empNmae, EM_yrid, EM_mnid";
                lstReportParameters.Add(Query);
                ofrmReportViewer.ReportName = "rptEmp.rpt";
                ofrmReportViewer.ReportPath = Program.oGlobal.RptPath;
                ofrmReportViewer.ParameterList = lstReportParameters;
                ofrmReportViewer.Show();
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
