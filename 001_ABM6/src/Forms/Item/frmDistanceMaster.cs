/*
 * Keeps one form for both entering and listing city-to-city distances, with the inputs on top and
 * the grid below. Clear_Controls puts the form in the New state (SaveFlag "New", DistanceId 0),
 * and Fill_ControlsWithData switches it to Edit for one id. Set_DataObject packs whichever state
 * is current into a DistanceMaster for ObjDistanceDL.Save. After every save or delete the form
 * clears the inputs and reloads the grid through FillGv. The Edit button and a double-click on a
 * row both reach the selected id through Get_CurrentId.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The distance master (Master > Distance Master): the kilometres from one city to another
    /// (the e-way bills read them through DistanceMasterDL.ReadAll_KM), saved through
    /// DistanceMasterDL.Save, and below them the list of the distances (DistanceMasterDL.ReadAll)
    /// with Edit and Delete. SaveFlag "New" or "Edit"; DistanceId the distance edited.
    /// </summary>
    public partial class frmDistanceMaster : Form
    {
        /// <summary>
        /// Holds the last message text, which is both shown to the user and written to the log.
        /// </summary>
        string LogMessage;
        public string SaveFlag = "New";
        public long DistanceId = 0;
        /// <summary>
        /// The data-layer object is built once per form from Program.MyCmp2 and Program.oGlobal,
        /// and every read, save and delete goes through it.
        /// </summary>
        DistanceMasterDL ObjDistanceDL = new DistanceMasterDL(Program.MyCmp2, Program.oGlobal);

        public frmDistanceMaster()
        {
            InitializeComponent();
        }

        private void frmDistanceMaster_Load(object sender, EventArgs e)
        {
            AmiTheme2016.ApplyTheme(this);
            // Clearing before filling the grid opens the form in the New state, with KM showing
            // "0".
            Clear_Controls();
            FillGv();
        }

        private void frmDistanceMaster_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the form regains focus, so the caret goes back to From
            // City every time.
            txtFromCity.Focus();
        }

        public void Clear_Controls()
        {
            // Resetting the flag and the id means the next Set_DataObject carries "New" and 0
            // rather than the row last edited.
            SaveFlag = "New";
            DistanceId = 0;
            txtFromCity.Text = "";
            txtToCity.Text = "";
            txtKM.Text = "0";
            txtRemarks.Text = "";
            txtFromCity.Focus();
        }

        public void FillGv()
        {
            try
            {
                // Old rows are removed first so that a reload after a save or delete does not
                // append the list a second time.
                dataGridView1.Rows.Clear();
                DataTable dt = new DataTable();
                // Passing 0 and two empty strings asks for the list; Fill_ControlsWithData passes
                // a real id in the same slot to read a single row.
                ObjDistanceDL.ReadAll(ref dt, 0, "", "");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow r = dt.Rows[i];
                    // Cell order must match the grid columns: D_Id first, because Get_CurrentId
                    // reads it back by that column name, then a running serial (1 for the first
                    // row), then the cities, KM and remarks.
                    dataGridView1.Rows.Add(r["D_Id"], i + 1, r["D_FromCity"], r["D_ToCity"], r["D_KM"], r["D_Remarks"]);
                }
            }
            catch (Exception ex)
            {
                // The message joins the form's Name, the method name, the exception message and
                // its source.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Shows distance Id for editing.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            DataTable dt = new DataTable();
            ObjDistanceDL.ReadAll(ref dt, Id, "", "");
            // With no row found the form keeps its current state and values.
            if (dt.Rows.Count == 0)
            {
                return;
            }
            // The flag and the id change only after a row is found, so a failed lookup leaves the
            // New state alone.
            SaveFlag = "Edit";
            DistanceId = Id;
            txtFromCity.Text = dt.Rows[0]["D_FromCity"].ToString();
            txtToCity.Text = dt.Rows[0]["D_ToCity"].ToString();
            txtKM.Text = dt.Rows[0]["D_KM"].ToString();
            txtRemarks.Text = dt.Rows[0]["D_Remarks"].ToString();
        }

        public bool Validate_Entry()
        {
            // Trim makes a city made only of spaces count as empty; KM and remarks are not
            // checked.
            if (txtFromCity.Text.Trim() == "")
            {
                MessageBox.Show("Please Enter From City", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtFromCity.Focus();
                return false;
            }
            if (txtToCity.Text.Trim() == "")
            {
                MessageBox.Show("Please Enter To City", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtToCity.Focus();
                return false;
            }
            return true;
        }

        public DistanceMaster Set_DataObject()
        {
            DistanceMaster obj = new DistanceMaster();
            obj.SaveFlag = SaveFlag;
            obj.Id__D_Id = DistanceId;
            // In the New state this becomes "D_Id = 0".
            obj.WhereCondition = "D_Id = " + DistanceId;
            obj.FromCity__D_FromCity = txtFromCity.Text.Trim();
            obj.ToCity__D_ToCity = txtToCity.Text.Trim();
            double dblKM;
            // The parse result is not checked, so empty or non-numeric text such as "abc" is saved
            // as 0 km.
            double.TryParse(txtKM.Text, out dblKM);
            obj.KM__D_KM = dblKM;
            obj.Remarks__D_Remarks = txtRemarks.Text.Trim();
            return obj;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Validate_Entry())
                {
                    return;
                }
                // Validation runs before the object is built, and any exception thrown by Save
                // lands in the catch below.
                ObjDistanceDL.Save(Set_DataObject());
                LogMessage = "Record Saved Successfully";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // Clearing and then refilling returns the form to the New state, and the grid now
                // shows the saved row.
                Clear_Controls();
                FillGv();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>The distance id of the current row; 0 with no row.</summary>
        long Get_CurrentId()
        {
            // CurrentRow is null when the grid is empty or no row is selected.
            if (dataGridView1.CurrentRow == null)
            {
                return 0;
            }
            // The value is read from the column named "D_Id"; a null cell converts to 0, which
            // callers treat as no selection.
            return Convert.ToInt64(dataGridView1["D_Id", dataGridView1.CurrentRow.Index].Value);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            long Id = Get_CurrentId();
            // An id of 0 means no row was selected.
            if (Id == 0)
            {
                MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Fill_ControlsWithData(Id);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            long Id = Get_CurrentId();
            if (Id == 0)
            {
                MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // The dialog offers only Yes or No, so only Yes goes on to the delete.
            if (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            ObjDistanceDL.Delete(Id);
            MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Clearing drops any edit in progress, so a later save cannot carry the deleted id.
            Clear_Controls();
            FillGv();
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the header row, so header double-clicks are ignored; the edit then
            // uses CurrentRow, not e.RowIndex.
            if (e.RowIndex >= 0)
            {
                btnEdit_Click(sender, e);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
