/*
 * Lets the user set the printing order of the final-account groups for the balance sheet or the
 * trial balance. Choosing a report in the combo reloads the grid through FillGv, Up and Down move
 * the selected row, and Save writes each row's position back as its sequence. Load selects the
 * first report when none is chosen, and that selection change is what fills the grid for the first
 * time. The report code from Report_Code decides both which stored sequence is shown and which
 * field Save writes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account.Defination;
using ABM6_Reports.DataLayer;

namespace ABM_6.Forms.Utilites
{
    /// <summary>
    /// The order in which the groups of the final accounts print: the groups shown in the balance
    /// sheet (or the trial balance) are listed in their present order, moved up or down, and saved
    /// as T_BLSeq (or T_TBSeq) 1, 2, 3 ... in setting_finalacc.
    /// </summary>
    public partial class frmbalancesheetSeq : Form
    {
        /// <summary>
        /// Shared by FillGv and btnSave_Click for reading the groups and writing their sequence
        /// numbers.
        /// </summary>
        LedgerDL ObjLedgerDL = new LedgerDL(Program.MyCmp2, Program.oGlobal);

        public frmbalancesheetSeq()
        {
            InitializeComponent();
        }

        private void frmbalancesheetSeq_Load(object sender, EventArgs e)
        {
            CancelButton = btnCancel;
            BackColor = Program.FormBackColor;
            // Setting the index raises SelectedIndexChanged, so this line also performs the first
            // FillGv.
            if (cmbReport.SelectedIndex < 0)
                cmbReport.SelectedIndex = 0;
        }

        /// <summary>"TB" for the trial balance, "BL" for the balance sheet.</summary>
        private string Report_Code()
        {
            // Any index other than 1 counts as the balance sheet, including -1 when nothing is
            // selected.
            return cmbReport.SelectedIndex == 1 ? "TB" : "BL";
        }

        public void FillGv()
        {
            // The grid is cleared before reading, so a null list leaves it empty rather than
            // showing the previous report's rows.
            dgvList.Rows.Clear();
            List<SettingFA> Lst = ObjLedgerDL.ReadForBalanceSheetSetSequence(Report_Code());
            if (Lst == null)
                return;
            for (int i = 0; i < Lst.Count; i++)
            {
                int r = dgvList.Rows.Add();
                dgvList["colGrpId", r].Value = Lst[i].GrpId__T_GrpId;
                dgvList["colGroup", r].Value = Lst[i].GrpDisplayName__T_GrpDisplayName;
                dgvList["colType", r].Value = Lst[i].Type__T_Type;
                dgvList["colLevel", r].Value = Lst[i].Level__T_Level;
                // Shows the sequence already stored for the chosen report; Save overwrites it with
                // the row position.
                dgvList["colSeq", r].Value = Report_Code() == "TB" ? Lst[i].TBSeq__T_TBSeq : Lst[i].BLSeq__T_BLSeq;
            }
        }

        private void cmbReport_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillGv();
        }

        private void Move_Row(int Step)
        {
            if (dgvList.CurrentRow == null)
                return;
            // Step is -1 for Up and +1 for Down. Moving the top row up gives To = -1 and moving
            // the bottom row down gives To = Rows.Count, so both return without a change.
            int From = dgvList.CurrentRow.Index;
            int To = From + Step;
            if (To < 0 || To >= dgvList.Rows.Count)
                return;
            DataGridViewRow Row = dgvList.Rows[From];
            dgvList.Rows.RemoveAt(From);
            dgvList.Rows.Insert(To, Row);
            // Moving the current cell with the row lets repeated clicks keep moving the same
            // group. For example, with rows A, B, C and C selected, Up gives A, C, B with C still
            // selected.
            dgvList.CurrentCell = dgvList.Rows[To].Cells["colGroup"];
        }

        private void btnUp_Click(object sender, EventArgs e)
        {
            Move_Row(-1);
        }

        private void btnDown_Click(object sender, EventArgs e)
        {
            Move_Row(1);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string FieldName = Report_Code() == "TB" ? "T_TBSeq" : "T_BLSeq";
            try
            {
                for (int i = 0; i < dgvList.Rows.Count; i++)
                {
                    // Grid order becomes the sequence: after A, C, B, Save writes A=1, C=2, B=3
                    // into the field chosen above. Each row is a separate call, so rows written
                    // before an exception stay written.
                    ObjLedgerDL.Update_Sequence(Convert.ToInt64(dgvList["colGrpId", i].Value), i + 1, FieldName);
                    dgvList["colSeq", i].Value = i + 1;
                }
                MessageBox.Show("Sequence Saved Successfully");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
