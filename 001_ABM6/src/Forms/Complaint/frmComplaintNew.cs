/*
 * Enters a new complaint of type 'C' or edits an existing one, collecting the controls into one
 * Cust_Comp object, ObjComp. Load fills the category list and the engineers from accounts in the
 * employee group. It then either loads EditId when SaveFlag is "Edit" or clears the form for a new
 * entry, so the caller must set both fields before showing the form. Choosing a category reloads
 * the complaint types for it. Save checks the date licence, the customer and the engineer, then
 * Set_DataObject copies the controls into ObjComp and calls Cust_CompDL.Save. After a successful
 * save, a new entry clears the form for the next one and an edit closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ABM6_Complaint.DataLayer;
using ABM6_Complaint.Defination;
using Weldano;
using LorraTor;

namespace ABM_6.Forms.Complaint
{
    /// <summary>
    /// Registers a complaint (type 'C') of a customer: its category and complaint type, the report,
    /// who reported it, the engineer and the priority, saved through Cust_CompDL.Save into comp_master,
    /// the rows the Complaint List (frmComplainList1) shows; the list's Edit opens a complaint again.
    /// </summary>
    public partial class frmComplaintNew : Form
    {
        /// <summary>
        /// Built in each catch block; it is shown to the user and written to the exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// "New" or "Edit"; set by the caller before Load, and reset to "New" by Clear_Controls.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Read only when SaveFlag is "Edit".
        /// </summary>
        public long EditId = 0;
        /// <summary>
        /// Type 'C' is passed to every read, numbering and save call here.
        /// </summary>
        const char SType = 'C';

        Cust_CompDL ObjCompDL = new Cust_CompDL(Program.MyCmp2, Program.oGlobal);
        CMS_ComplaintNew.DataLayer.ComplaintDL ObjCompBL = new CMS_ComplaintNew.DataLayer.ComplaintDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Holds the complaint between load and save; in edit mode it is the object read by
        /// ReadComplain, so its Id and other fields survive into Save.
        /// </summary>
        Cust_Comp ObjComp = new Cust_Comp();

        public frmComplaintNew()
        {
            InitializeComponent();
        }

        private void frmComplaintNew_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                CancelButton = btnCancel;
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                DataTable dt = new DataTable();
                ObjCompBL.ReadCategory(ref dt);
                cmbCategory.DisplayMember = "c_categoryname";
                cmbCategory.ValueMember = "c_id";
                // DataSource is set last, so the list binds with its display and value members
                // already in place.
                cmbCategory.DataSource = dt;
                cmbEngineer.Items.Clear();
                // Each engineer is stored as an AmisysItem whose Value is the account Id, which
                // Fill_ControlsWithData compares with the complaint's engineer Id.
                foreach (ABM6_Account.Account Acc in ObjCompDL.ReadAccountNameByGroup(Program.oGlobal.GrpEmployee))
                    cmbEngineer.Items.Add(new AmisysItem(Acc.Name__AM_AccName, Acc.Id__AM_AccId));
                cmbPriority.SelectedIndex = 0;
                // Depends on SaveFlag having been set before the form was shown.
                if (SaveFlag == "Edit")
                    Fill_ControlsWithData(EditId);
                else
                    Clear_Controls();
            }
            catch (Exception ex)
            {
                // GetCurrentMethod inside the catch names the enclosing method, so the text reads
                // "Err ~ <form> ~ frmComplaintNew_Load() : <message> Source : <source>".
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                DataTable dt = new DataTable();
                long CategoryId = 0;
                // CategoryId stays 0 when nothing is selected or the value does not parse as a
                // number.
                if (cmbCategory.SelectedValue != null)
                    long.TryParse(cmbCategory.SelectedValue.ToString(), out CategoryId);
                ObjCompBL.ReadCompType(ref dt, CategoryId, SType.ToString());
                cmbCompType.DisplayMember = "ct_comptype";
                cmbCompType.ValueMember = "ct_id";
                cmbCompType.DataSource = dt;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Clear_Controls()
        {
            // A fresh object drops the Id and status of the previous save, so the next save is a
            // new record.
            ObjComp = new Cust_Comp();
            SaveFlag = "New";
            // The date is set before numbering because GetCompNo reads its month.
            dtpDate.Value = DateTime.Now;
            txtCompNo.Text = ObjCompBL.GetCompNo(dtpDate.Value.Month, SType.ToString(), "").ToString();
            // Category, engineer and priority are not reset, so the next entry keeps the last
            // choices.
            alstCustomer.SelId = 0;
            alstCustomer.SelText = "";
            txtReport.Text = "";
            txtReportBy.Text = "";
            txtMobNo.Text = "";
            txtRemarks.Text = "";
        }

        /// <summary>Loads complaint Id into the controls for edit.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            ObjComp = ObjCompDL.ReadComplain(Id, SType);
            dtpDate.Value = ObjComp.Date__CM_Date;
            txtCompNo.Text = ObjComp.No__CM_No.ToString();
            alstCustomer.SelId = (int)ObjComp.CustId__CM_CustId;
            alstCustomer.SelText = ObjComp.Custname;
            // The complaint type list is rebuilt from the category, so the type is set after the
            // category.
            cmbCategory.SelectedValue = ObjComp.CategoryId__CM_CategoryId;
            cmbCompType.SelectedValue = ObjComp.CompTypeId__CM_CompTypeId;
            txtReport.Text = ObjComp.Report;
            txtReportBy.Text = ObjComp.ReportBy__CM_ReportBy;
            txtMobNo.Text = ObjComp.MobNo__CM_MobNo;
            txtRemarks.Text = ObjComp.Remarks__CM_Remarks;
            cmbPriority.Text = ObjComp.Priority__CM_Priority;
            // If no engineer Id matches, the engineer selection is left unchanged.
            for (int i = 0; i < cmbEngineer.Items.Count; i++)
                if (Convert.ToInt64(((AmisysItem)cmbEngineer.Items[i]).Value) == ObjComp.EnggId__CM_EnggId)
                    cmbEngineer.SelectedIndex = i;
        }

        /// <summary>Copies the controls into the complaint and saves it; returns its Id, or 0.</summary>
        public long Set_DataObject()
        {
            ObjComp.SaveFlag = SaveFlag;
            // The update targets the row with this object's Id; in edit mode that is the Id read
            // from the complaint.
            ObjComp.WhereCondition = "CM_Id=" + ObjComp.Id__CM_Id;
            ObjComp.Type__CM_Type = SType;
            ObjComp.UserId__CM_UserId = (int)Program.UserId;
            ObjComp.Year__CM_Year = Program.CurrentYear;
            ObjComp.Prefix__CM_Prefix = "";
            // int.Parse throws on a non-numeric number; the catch in btnSave_Click shows and logs
            // the error.
            ObjComp.No__CM_No = int.Parse(txtCompNo.Text);
            // With an empty prefix, the number text, for example "17", is stored unchanged in both
            // number fields.
            ObjComp.CompNo__CM_CompNo = txtCompNo.Text;
            ObjComp.ComplainNo__CM_ComplainNo = txtCompNo.Text;
            // .Date drops the time part of the picker value.
            ObjComp.Date__CM_Date = dtpDate.Value.Date;
            ObjComp.CustId__CM_CustId = alstCustomer.SelId;
            ObjComp.CategoryId__CM_CategoryId = Convert.ToInt64(cmbCategory.SelectedValue);
            ObjComp.CompTypeId__CM_CompTypeId = Convert.ToInt64(cmbCompType.SelectedValue);
            ObjComp.CompReport__CM_CompReport = txtReport.Text;
            ObjComp.ReportBy__CM_ReportBy = txtReportBy.Text;
            ObjComp.MobNo__CM_MobNo = txtMobNo.Text;
            ObjComp.Remarks__CM_Remarks = txtRemarks.Text;
            // Falls back to 0 with no selection, although btnSave_Click already requires an
            // engineer.
            ObjComp.EnggId__CM_EnggId = cmbEngineer.SelectedItem == null ? 0 : Convert.ToInt64(((AmisysItem)cmbEngineer.SelectedItem).Value);
            ObjComp.Priority__CM_Priority = cmbPriority.Text;
            // Only new complaints start as "Pending"; an edit keeps the status read by
            // ReadComplain.
            if (SaveFlag == "New")
                ObjComp.Status__CM_Status = "Pending";
            return ObjCompDL.Save(ObjComp, SType);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                string msg = "";
                // Validate_Date_License fills msg by reference when the date is refused.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref msg))
                {
                    MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                // The customer is checked by its text, not by its Id.
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    return;
                }
                if (cmbEngineer.SelectedItem == null)
                {
                    MessageBox.Show("Select Engineer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbEngineer.Focus();
                    return;
                }
                if (Set_DataObject() > 0)
                {
                    MessageBox.Show("Record Saved Successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Closing after an edit fires the Complaint List's FormClosed handler, which
                    // refreshes that list.
                    if (SaveFlag == "Edit")
                    {
                        Close();
                        return;
                    }
                    // Clears the form and takes the next complaint number for the following entry.
                    Clear_Controls();
                }
                else
                    MessageBox.Show("Record Not Saved", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_ShowList()
        {
            // Places the customer pick list at fixed offsets from the form's screen position and
            // limits it to the customer group.
            alstCustomer.X_Axis = Location.X + 140;
            alstCustomer.Y_Axis = Location.Y + 130;
            alstCustomer.objCmp = Program.MyCmp2;
            alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
