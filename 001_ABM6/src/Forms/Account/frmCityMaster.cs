using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.Account
{
    /// <summary>
    /// The city master: the keyword values of group 2 ("City", the list the account, LR and
    /// invoice screens pick cities and from/to stations from), kept in z_keywords through
    /// KeywordDL. Save adds the typed name (or renames the row picked for edit), Delete removes
    /// the current row. The truck type master is this screen over group 68 ("TruckType").
    /// </summary>
    public partial class frmCityMaster : Form
    {
        protected string LogMessage;
        public string SaveFlag = "New";
        public long KeyId = 0;
        DataTable dt;

        public frmCityMaster()
        {
            InitializeComponent();
        }

        /// <summary>The keyword group the master keeps.</summary>
        protected virtual int KeyNo
        {
            get { return 2; }
        }

        /// <summary>The keyword name its values are saved under.</summary>
        protected virtual string KeyCode
        {
            get { return "City"; }
        }

        public void FillGv()
        {
            try
            {
                dt = Program.ObjKeywordDL.ReadAll_Datatable(KeyNo, "");
                dataGridView1.Rows.Clear();
                if (dt == null)
                {
                    return;
                }
                dt.DefaultView.Sort = "Z_KeyValue";
                DataTable dtSorted = dt.DefaultView.ToTable();
                for (int i = 0; i < dtSorted.Rows.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1["Z_Id", i].Value = Convert.ToInt64(dtSorted.Rows[i]["Z_Id"]);
                    dataGridView1["SrNo", i].Value = i + 1;
                    dataGridView1["Z_KeyValue", i].Value = dtSorted.Rows[i]["Z_KeyValue"].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void ClearControls()
        {
            SaveFlag = "New";
            KeyId = 0;
            txtName.Text = "";
            txtName.Focus();
        }

        private void frmCityMaster_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                FillGv();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Adds the name, or renames the row picked with Edit; a name already there is refused.</summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string strName = txtName.Text.Trim();
                if (strName == "")
                {
                    MessageBox.Show("Please Enter Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtName.Focus();
                    return;
                }
                if (Program.ObjKeywordDL.IsDuplicate_Name(strName, KeyCode, KeyId))
                {
                    MessageBox.Show("Name Already Exists", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtName.Focus();
                    return;
                }
                Keyword objKey = SaveFlag == "Edit" ? Program.ObjKeywordDL.Read(KeyId) : new Keyword();
                objKey.KeyWord__Z_KeyWord = KeyCode;
                objKey.GrpNo__Z_GrpNo = KeyNo;
                objKey.Flag__Z_Flag = "I";
                objKey.KeyValue__Z_KeyValue = strName;
                objKey.UserId__Z_UserId = Program.UserId;
                objKey.SaveFlag = SaveFlag;
                objKey.WhereCondition = SaveFlag == "Edit" ? "Z_Id=" + KeyId : "";
                int i = Program.ObjKeywordDL.Save(objKey);
                if (i > 0)
                {
                    LogMessage = SaveFlag == "Edit" ? "Record Update Successfully." : "Record Saved Successfully ";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    LogMessage = "Record Not Saved ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                Program.oGlobal.objLog.WriteLog(LogMessage);
                ClearControls();
                FillGv();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Puts the current row's name in the box; the next Save renames it.</summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null)
            {
                return;
            }
            KeyId = Convert.ToInt64(dataGridView1["Z_Id", dataGridView1.CurrentRow.Index].Value);
            txtName.Text = dataGridView1["Z_KeyValue", dataGridView1.CurrentRow.Index].Value.ToString();
            SaveFlag = "Edit";
            txtName.Focus();
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                long DelId = Convert.ToInt64(dataGridView1["Z_Id", dataGridView1.CurrentRow.Index].Value);
                if (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Program.ObjKeywordDL.Delete(DelId);
                    LogMessage = "Record Deleted Successfully.";
                    MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    Program.oGlobal.objLog.WriteLog("DeleteId : " + DelId);
                    ClearControls();
                    FillGv();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
