using System;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ClassLibrary1;
using LorraTor;

namespace ABM_6.Forms.Account
{
    public partial class frmSupplierNew : Form
    {
        private System.ComponentModel.IContainer components = null;
        private string LogMessage;
        private Supplier ObjSuplier = new Supplier(Program.oGlobal.GrpSupplier);
        /// <summary>
        /// "New" adds a supplier, "Edit" updates the one loaded, "View" shows it without Save.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// "T" when the name typed matches a deleted account, which the save offers to retrieve.
        /// </summary>
        public string DeleteFlag = "F";
        /// <summary>
        /// The id of the supplier being edited, given by the list that opens the form; 0 for a
        /// new one. It is the id saved on edit and the one the duplicate checks leave out.
        /// </summary>
        public long SupplierId = 0;
        /// <summary>
        /// "T" when the form is opened as a dialog from another screen's shortcut.
        /// </summary>
        public string AllowDilogFlag = "F";
        /// <summary>
        /// True while one of the pick lists opened from a key press is showing.
        /// </summary>
        public bool ShowDialogflag = false;

        public frmSupplierNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saves the supplier on the form: "New" adds it, "Edit" updates the one loaded. A name
        /// that matches a deleted account is offered for retrieval when SaveMessgeFlag is "T" or
        /// "Y"; each filled contact slot needs its contact name, and a GST number must have 15
        /// characters or be "URP".
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (!Validate_Entry())
                {
                    return;
                }
                string SaveMessage = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                if (SaveMessage == "T")
                {
                    SaveMessage = "Y";
                }
                if (SaveMessage == "Y" && DeleteFlag == "T")
                {
                    switch (MessageBox.Show("Record Already Exits.Do You Want to Retrive This Record.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            Program.ObjAccountDL.Save_AccountName_Retrive(MyString.txtTb(txtAccountName.Text), SaveFlag, SupplierId);
                            LogMessage = "Record Retrive Successfully ";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            ClearControls();
                            if (SaveFlag == "Edit")
                            {
                                SaveFlag = "New";
                                Close();
                            }
                            return;
                        case DialogResult.No:
                            return;
                    }
                }
                for (int i = 0; i < ObjSuplier.OAccount.CtPersonDetail.Count; i++)
                {
                    string strFlag = ObjSuplier.OAccount.CtPersonDetail[i].Flag__PD_Flag;
                    TextBox txtName = strFlag == "1" ? txtCtPerson1 : strFlag == "2" ? txtCtPerson2 : strFlag == "3" ? txtCtPerson3 : strFlag == "9" ? txtCtPerson9 : strFlag == "10" ? txtCtPerson10 : null;
                    if (txtName != null && txtName.Text == "")
                    {
                        MessageBox.Show("Please Enter Contact Person Name", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        txtName.Focus();
                        return;
                    }
                }
                if (txtcgstNo.Text.Length > 0 && txtcgstNo.Text.Length != 15 && txtcgstNo.Text.ToUpper() != "URP")
                {
                    MessageBox.Show("Enter Valid GSTNO");
                    txtcgstNo.Focus();
                    return;
                }
                Set_DataObject();
                ObjSuplier.CtPersonDetail = ObjSuplier.OAccount.CtPersonDetail;

                long lngResult = 0;
                if (SaveFlag == "New")
                {
                    ObjSuplier.SaveFlag = "New";
                    ObjSuplier.WhereCondition = "";
                    ObjSuplier.Year__AM_Year = Program.CurrentYear;
                    lngResult = Program.ObjAccountDL.Save(ObjSuplier);
                    if (lngResult > 0)
                    {
                        LogMessage = "Record Saved Successfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        ClearControls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    txtAccountName.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    ObjSuplier.SaveFlag = "Edit";
                    ObjSuplier.WhereCondition = "AM_AccId=" + ObjSuplier.Id__AM_AccId;
                    lngResult = Program.ObjAccountDL.Save(ObjSuplier);
                    if (lngResult > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        ClearControls();
                        SaveFlag = "New";
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                INIAccess.INIWrite(Program.oGlobal.CompanyIni, "Temp", "SuppId", lngResult.ToString());
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
