/*
 * A form that adds or edits one month record, a month name and its day count, through the month
 * data layer. The caller sets Id and SaveFlag first: Fill_ControlsWithData reads that record into
 * the two text boxes, and btnSave_Click checks the input, asks the data layer about duplicates and
 * saves. Every handler with a try block shows any exception in a message box and also writes it to
 * the exception log.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ABM6_Attendence.Defination;
using ABM6_Attendence.DataLayer;

namespace ABM_6.Forms.Attendence
{
    /// <summary>
    /// A month of the attendance calendar (month_master): its name and number of days, saved
    /// through MonthNewDL. SaveFlag "New" adds a month, "Edit" changes the month Id after
    /// Fill_ControlsWithData.
    /// </summary>
    public partial class frmMonthNew : Form
    {
        /// <summary>
        /// Holds the text most recently built for a message box and the log, either an error line
        /// or the save confirmation.
        /// </summary>
        string LogMessage;
        public string SaveFlag = "New";
        public long Id;
        MonthNewDL ObjMonthDL = new MonthNewDL(Program.MyCmp2, Program.oGlobal);

        public frmMonthNew()
        {
            InitializeComponent();
        }

        private void frmMonthNew_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ControlsWithData()
        {
            try
            {
                monthnew obj = ObjMonthDL.read(Id);
                // A missing record leaves both boxes as they were and shows no message.
                if (obj == null) { return; }
                txtMonth.Text = obj.name__mn_month;
                txtTotalDays.Text = obj.tataldays__mn_totaldays.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                int TotalDays;
                if (txtMonth.Text.Trim() == "")
                {
                    MessageBox.Show("Please enter the month.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMonth.Focus();
                    return;
                }
                // TryParse rejects blank or non-numeric text, and the range then allows only 1 to
                // 31: "30" passes, while "0" and "32" do not.
                if (!int.TryParse(txtTotalDays.Text.Trim(), out TotalDays) || TotalDays <= 0 || TotalDays > 31)
                {
                    MessageBox.Show("Please enter the total days (1 to 31).", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtTotalDays.Focus();
                    return;
                }
                // A new month passes 0 and an edit passes its own Id, so the data layer can tell
                // the record being edited apart from the others.
                if (ObjMonthDL.duplicate(txtMonth.Text.Trim(), SaveFlag == "New" ? 0 : Id) > 0)
                {
                    MessageBox.Show("This month already exists.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtMonth.Focus();
                    return;
                }
                monthnew obj = new monthnew();
                obj.id__mn_id = (int)Id;
                obj.name__mn_month = txtMonth.Text.Trim();
                obj.tataldays__mn_totaldays = TotalDays;
                // Only a result of 1 counts as saved; any other result shows nothing and keeps the
                // entered values.
                if (ObjMonthDL.save(obj, SaveFlag) == 1)
                {
                    LogMessage = "Record Saved Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    // An edit closes after one save, while a new entry clears the boxes so the
                    // next month can be typed straight away.
                    if (SaveFlag == "Edit")
                    {
                        this.Close();
                        return;
                    }
                    txtMonth.Text = "";
                    txtTotalDays.Text = "";
                    txtMonth.Focus();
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
