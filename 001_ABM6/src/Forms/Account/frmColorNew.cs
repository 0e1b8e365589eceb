/*
 * A WinForms screen enters or edits one color record (name, code, shade) through a shared
 * ColorMaster object. On Save, Validate_Entry rejects blanks and asks ColorMaster about duplicate
 * names and codes, which can set DeleteFlag by reference. When DeleteFlag is "T" and the company
 * INI's SaveMessgeFlag is "T" or "Y", the user may retrieve the matching record instead of saving.
 * Otherwise Set_DataObject copies the text boxes onto ColorMaster and Save runs in "New" or "Edit"
 * mode according to SaveFlag. Edit mode relies on Fill_ControlsWithData having loaded the row
 * first, because that sets the Id__CM_Id used in the update condition.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Text;
using LorraTor;
using Weldano;
using ClassLibrary1;
using ABM6_Account;
using ABM6_Account.Defination;


namespace ABM_6.Forms.Account
{
    public class frmColorNew : Form
    {
        /// <summary>
        /// Holds the last message shown and logged, including exception text built in each catch
        /// block.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// "New" inserts and keeps the form open for more entries; "Edit" updates the loaded row
        /// and closes. Any other value skips both save branches after validation.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Record id passed to Read, to both duplicate checks and to the retrieve call.
        /// </summary>
        public long AccId;
        /// <summary>
        /// Built once per form instance, so the ids loaded by Fill_ControlsWithData stay on it
        /// until a save, and flags set in one save remain on it for the next.
        /// </summary>
        ColorMaster ObjColorMaster = new ColorMaster(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// "F" by default; the duplicate checks in Validate_Entry may change it through ref, and
        /// "T" leads to the retrieve prompt in btnSave_Click. Clear_Controls sets it back to "F".
        /// </summary>
        public string DeleteFlag = "F";
        private GroupBox gbMain;
        private Button btnCancel;
        private Button btnSave;
        private GroupBox gbWork;
        private Label label6;
        private Label label2;
        private Label label1;
        private TextBox txtShade;
        private TextBox txtColorCode;
        private TextBox txtColorName;
        private TextBox txtId;
        private Panel pnlHeader;
        private Label lblHeader;
        private Panel pnlFooter;
        /// <summary>
        /// Stays null unless components are added to it, which is why Dispose checks for null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public frmColorNew()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The sequence is validate, then an optional retrieve of an existing matching record, then
        /// an insert or update chosen by SaveFlag. Any exception stops the rest and is shown and
        /// logged in the catch.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Validate_Entry shows its own message and sets focus, so nothing more is needed
                // here on failure.
                if (!Validate_Entry())
                    return;

                // The key is read from the "Common" section with a default of "N". A value of "T"
                // is turned into "Y", so either value enables the retrieve prompt.
                string SaveMsgFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                if (SaveMsgFlag == "T")
                {
                    SaveMsgFlag = "Y";
                }
                if (SaveMsgFlag == "Y")
                {
                    // DeleteFlag was just set by the duplicate checks in Validate_Entry. When the
                    // INI value is neither "T" nor "Y", this block is skipped and a normal save
                    // follows.
                    if (DeleteFlag == "T")
                    {
                        DialogResult myResult;
                        myResult = MessageBox.Show("Record Already Exits.Do You Want to Retrive This Record.", "Warning"
                            , MessageBoxButtons.YesNo
                            , MessageBoxIcon.Question);
                        switch (myResult)
                        {
                            case DialogResult.Yes:
                                {
                                    // The name is passed through MyString.txtTb here, as it is
                                    // before the duplicate check, so the retrieve call gets the
                                    // name in the same form.
                                    string ColorName = MyString.txtTb(txtColorName.Text.ToString());
                                    int retUpdate;
                                    // A return of zero or less shows a warning and keeps the
                                    // entered fields.
                                    retUpdate = ObjColorMaster.Save_ColorName_Retrive(ColorName, SaveFlag,AccId);
                                    if (retUpdate <= 0)
                                    {
                                        LogMessage = "Record Not Retrived ";
                                        MessageBox.Show(LogMessage
                                            , "Warning"
                                            , MessageBoxButtons.OK
                                            , MessageBoxIcon.Warning);
                                        Program.oGlobal.objLog.WriteLog(LogMessage);
                                        return;
                                    }
                                    LogMessage = "Record Retrive Successfully ";
                                    MessageBox.Show(LogMessage
                                        , "Information"
                                        , MessageBoxButtons.OK
                                        , MessageBoxIcon.Information);
                                    Program.oGlobal.objLog.WriteLog(LogMessage);

                                    // After a successful retrieve, the fields are cleared. Edit
                                    // mode also resets SaveFlag and closes the form; New mode
                                    // stays open.
                                    Clear_Controls();
                                    if (SaveFlag == "Edit")
                                    {
                                        SaveFlag = "New";
                                        Close();
                                    }
                                    return;
                                }
                            case DialogResult.No:
                                // Choosing No abandons the save entirely; nothing is written.
                                return;
                        }
                    }
                }

                long ret;

                if (this.SaveFlag == "New")
                {
                    Set_DataObject();
                    ObjColorMaster.SaveFlag = "New";
                    // An empty condition goes with SaveFlag "New".
                    ObjColorMaster.WhereCondition = "";
                    ObjColorMaster.Year__CM_Year = Program.CurrentYear;
                    // The same SaveMessgeFlag key is read again. Only "T" asks the all-company
                    // question: "T" with Yes gives "Y", and "T" with No gives "". An INI value of
                    // "Y" sets the flag without asking.
                    string SaveAllFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                    if (SaveAllFlag == "T")
                    {
                        DialogResult myResult;
                        myResult = MessageBox.Show("Do You want Save this Account in All Company ? "
                                ,"Message"
                                ,MessageBoxButtons.YesNo
                                ,MessageBoxIcon.Question);
                        switch(myResult)
                        {
                            case DialogResult.No:
                                break;
                            case DialogResult.Yes:
                                SaveAllFlag = "Y";
                                break;
                        }
                    }
                    if (SaveAllFlag == "Y")
                    {
                        ObjColorMaster.SaveAllFlag = "Y";
                    }
                    else
                    {
                        // Resetting the flag matters because the form and the ColorMaster stay
                        // alive for the next New entry. Without this, a "Y" from an earlier save
                        // would carry over.
                        ObjColorMaster.SaveAllFlag = "";
                    }
                    ret = ObjColorMaster.Save(ObjColorMaster);
                    // A return of 1 or less is reported as not saved.
                    if (ret>1)
                    {
                        LogMessage = "Record Saved Successfully ";
                        MessageBox.Show(LogMessage
                            , "Information"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage
                            , "Warning"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                    // The fields are cleared and focus returns to the name whether or not the save
                    // succeeded, ready for the next entry.
                    Clear_Controls();
                    txtColorName.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    Set_DataObject();
                    ObjColorMaster.SaveFlag = "Edit";
                    // Id__CM_Id is set only by Fill_ControlsWithData in this code, so that call
                    // must have loaded the row being updated.
                    ObjColorMaster.WhereCondition = "CM_Id=" + ObjColorMaster.Id__CM_Id;
                    string SaveAllFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SaveMessgeFlag", "N");
                    if (SaveAllFlag == "T")
                    {
                        DialogResult myResult;
                        myResult = MessageBox.Show("Do You want Save this Account in All Company ? "
                                ,"Message"
                                ,MessageBoxButtons.YesNo
                                ,MessageBoxIcon.Question);
                        switch(myResult)
                        {
                            case DialogResult.No:
                                break;
                            case DialogResult.Yes:
                                SaveAllFlag = "Y";
                                break;
                        }
                    }
                    // There is no else here, so any other value leaves the object's current
                    // SaveAllFlag unchanged.
                    if (SaveAllFlag == "Y")
                    {
                        ObjColorMaster.SaveAllFlag = "Y";
                    }
                    ret = ObjColorMaster.Save(ObjColorMaster);
                    if (ret > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage
                            , "Information"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage
                            , "Warning"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                    // Edit mode clears and closes after one attempt, success or failure.
                    Clear_Controls();
                    Close();
                }

                // The End entry is logged only when no early return or exception happened.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every catch in this form builds the same text: form name, method name, exception
                // message and source. It shows that text and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The code box is cleared before the name box. Clearing the name fires
        /// txtGrpName_TextChanged, which then copies an empty name into the already empty code.
        /// Resetting DeleteFlag stops a later save from acting on a stale duplicate result. txtId
        /// is not touched.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {

                txtColorCode.Text = "";
                txtColorName.Text = "";
                txtShade.Text = "";
                DeleteFlag = "F";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the user, the year and the three text values onto ObjColorMaster. Ids are left
        /// alone, so the CM_Id, CM_MacId and CM_RecId loaded for Edit are kept.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjColorMaster.UserId__CM_UserId = Program.UserId;
                ObjColorMaster.Year__CM_Year = Program.CurrentYear;

                ObjColorMaster.ColorName__CM_ColorName = this.txtColorName.Text;
                ObjColorMaster.ColorCode__CM_ColorCode = this.txtColorCode.Text;
                ObjColorMaster.Shade__CM_Shade = this.txtShade.Text;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Read fills the table for AccId, and only the first row is used. With no rows, the boxes
        /// and ids keep their current values.
        /// </summary>
        public void Fill_ControlsWithData()
        {
            try
            {
                DataTable DtTable = new DataTable();
                ObjColorMaster.Read(ref DtTable, AccId);
                if (DtTable.Rows.Count > 0)
                {
                    // A DBNull id column turns into an empty string, which Convert.ToInt64
                    // rejects. The exception is caught below, and the text boxes are then left
                    // unfilled.
                    ObjColorMaster.Id__CM_Id = Convert.ToInt64(DtTable.Rows[0]["CM_Id"].ToString());
                    ObjColorMaster.MacId__CM_MacId = Convert.ToInt64(DtTable.Rows[0]["CM_MacId"].ToString());
                    ObjColorMaster.RecId__CM_RecId = Convert.ToInt64(DtTable.Rows[0]["CM_RecId"].ToString());
                    ObjColorMaster.UserId__CM_UserId = Convert.ToInt64(DtTable.Rows[0]["CM_UserId"].ToString());

                    // Setting the name fires txtGrpName_TextChanged while the code box may still
                    // be empty, so the code briefly gets the name. The next line then overwrites
                    // it with the stored code.
                    txtColorName.Text = DtTable.Rows[0]["CM_ColorName"].ToString();
                    txtColorCode.Text = DtTable.Rows[0]["CM_ColorCode"].ToString();
                    txtShade.Text = DtTable.Rows[0]["CM_Shade"].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The theme and user rights are applied here once, and Activated applies them again on
        /// every activation.
        /// </summary>
        private void frmColorNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Only New mode can ask for confirmation, and only when MasterCancelFlag in the company
        /// INI is "T" (default "F"). Edit mode always closes at once.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    string SaveMsgFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "MasterCancelFlag", "F");
                    if (SaveMsgFlag == "T")
                    {
                        DialogResult result = MessageBox.Show("Do You want to Close this Form ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.No) { return; }
                    }
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// KeyPreview is on, so the form sees key presses before the focused control. Escape (27)
        /// makes btnCancel the cancel button, and Enter (13) sends a Tab to move to the next
        /// control.
        /// </summary>
        private void frmColorNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Despite its name, this handler is wired to txtColorName. It copies the name into the
        /// code only while the code is empty, so the code follows the first keystroke and then
        /// stops. For example, typing "Red" leaves the code as "R". MaxLength 3 on the code box
        /// does not limit text set from code.
        /// </summary>
        private void txtGrpName_TextChanged(object sender, EventArgs e)
        {

            try
            {
                if (txtColorCode.Text == "")
                {
                    txtColorCode.Text = txtColorName.Text.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
         }

        /// <summary>
        /// Runs each time the form is activated. It reapplies the theme and rights, moves focus
        /// back to the name box and sets Program.FormTypeFlag to "L".
        /// </summary>
        private void frmColorNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // Upper casing is set here rather than in InitializeComponent, so it takes effect
                // from the first activation.
                txtColorCode.CharacterCasing = CharacterCasing.Upper;
                txtColorName.Focus();
                Program.FormTypeFlag = "L";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Program.frmZColorNew is replaced by a new instance that is not shown, with SaveFlag
        /// "New", DeleteFlag "F" and its own ColorMaster.
        /// </summary>
        private void frmColorNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.frmZColorNew = new frmColorNew();
        }

        /// <summary>
        /// Checks run in order (blank name, blank code, duplicate name, duplicate code), and the
        /// first failure shows a message, focuses the box and returns false. Both duplicate calls
        /// get DeleteFlag by ref, so btnSave_Click sees the value the code check leaves. When
        /// DeleteFlag is not "F", a duplicate is not reported here. An exception returns false.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool Validate = true;
                // Trim makes a whitespace-only entry count as blank.
                if (txtColorName.Text.Trim() == "")
                {
                    MessageBox.Show("Enter Color Name"
                        , "Warning"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Warning);
                    txtColorName.Focus();
                    Validate = false;
                    return Validate;
                }
                if (txtColorCode.Text.Trim() == "")
                {
                    MessageBox.Show("Enter Color Code"
                        , "Warning"
                        , MessageBoxButtons.OK
                        , MessageBoxIcon.Warning);
                    txtColorCode.Focus();
                    Validate = false;
                    return Validate;
                }
                            

                string ColorName = MyString.txtTb(txtColorName.Text.ToString());
                bool IsDuplicate = ObjColorMaster.IsDuplicate_ColorName(ColorName,AccId, ref DeleteFlag);
                if (DeleteFlag == "F")
                {
                    if (IsDuplicate)
                    {
                        MessageBox.Show("This Color Name Already exist"
                            , "Warning"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Warning);
                        txtColorName.Focus();
                        Validate = false;
                        return Validate;
                    }
                }
                string ColorCode = MyString.txtTb(txtColorCode.Text.ToString());
                IsDuplicate = ObjColorMaster.IsDuplicate_ColorCode(ColorCode,AccId, ref DeleteFlag);
                if (DeleteFlag == "F")
                {
                    if (IsDuplicate)
                    {
                        MessageBox.Show("This Color Code Already exist"
                            , "Warning"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Warning);
                        txtColorCode.Focus();
                        Validate = false;
                        return Validate;
                    }
                }
                return Validate;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        #region Designer Code

        /// <summary>
        /// Disposes the designer container when there is one, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the layout. The code box gets MaxLength 3, and KeyPreview is turned on so the
        /// form's KeyPress handler runs. The name box's TextChanged event is wired to
        /// txtGrpName_TextChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.txtId = new System.Windows.Forms.TextBox();
            this.gbWork = new System.Windows.Forms.GroupBox();
            this.txtShade = new System.Windows.Forms.TextBox();
            this.txtColorCode = new System.Windows.Forms.TextBox();
            this.txtColorName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbWork.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.BackColor = System.Drawing.SystemColors.Control;
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbWork);
            this.gbMain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.gbMain.Location = new System.Drawing.Point(0, 0);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(1036, 669);
            this.gbMain.TabIndex = 0;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Location = new System.Drawing.Point(6, 624);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(1014, 43);
            this.pnlFooter.TabIndex = 43;
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(492, 7);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 29);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(595, 7);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 29);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 10);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(1010, 25);
            this.pnlHeader.TabIndex = 41;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Lucida Handwriting", 9.75F);
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(344, 4);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(335, 17);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "ADD NEW COLOR";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // txtId
            // 
            this.txtId.Location = new System.Drawing.Point(60, 23);
            this.txtId.Name = "txtId";
            this.txtId.ReadOnly = true;
            this.txtId.Size = new System.Drawing.Size(83, 24);
            this.txtId.TabIndex = 5;
            this.txtId.TabStop = false;
            // 
            // gbWork
            // 
            this.gbWork.Controls.Add(this.txtShade);
            this.gbWork.Controls.Add(this.txtId);
            this.gbWork.Controls.Add(this.txtColorCode);
            this.gbWork.Controls.Add(this.txtColorName);
            this.gbWork.Controls.Add(this.label6);
            this.gbWork.Controls.Add(this.label2);
            this.gbWork.Controls.Add(this.label1);
            this.gbWork.Font = new System.Drawing.Font("Calibri", 10F, System.Drawing.FontStyle.Bold);
            this.gbWork.ForeColor = System.Drawing.Color.Purple;
            this.gbWork.Location = new System.Drawing.Point(6, 44);
            this.gbWork.Name = "gbWork";
            this.gbWork.Size = new System.Drawing.Size(1010, 560);
            this.gbWork.TabIndex = 0;
            this.gbWork.TabStop = false;
            this.gbWork.Text = " ";
            // 
            // txtShade
            // 
            this.txtShade.Location = new System.Drawing.Point(439, 229);
            this.txtShade.Name = "txtShade";
            this.txtShade.Size = new System.Drawing.Size(234, 24);
            this.txtShade.TabIndex = 4;
            // 
            // txtColorCode
            // 
            this.txtColorCode.Location = new System.Drawing.Point(439, 194);
            this.txtColorCode.MaxLength = 3;
            this.txtColorCode.Name = "txtColorCode";
            this.txtColorCode.Size = new System.Drawing.Size(234, 24);
            this.txtColorCode.TabIndex = 1;
            // 
            // txtColorName
            // 
            this.txtColorName.Location = new System.Drawing.Point(439, 161);
            this.txtColorName.Name = "txtColorName";
            this.txtColorName.Size = new System.Drawing.Size(234, 24);
            this.txtColorName.TabIndex = 0;
            this.txtColorName.TextChanged += new System.EventHandler(this.txtGrpName_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(380, 233);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 17);
            this.label6.TabIndex = 4;
            this.label6.Text = "Shade :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(356, 198);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(76, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Color Code:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(352, 165);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Color Name:";
            // 
            // frmColorNew
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1019, 672);
            this.Controls.Add(this.gbMain);
            this.ForeColor = System.Drawing.Color.PowderBlue;
            this.KeyPreview = true;
            this.Name = "frmColorNew";
            this.Text = "frmColorNew";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmColorNew_Load);
            this.Activated += new System.EventHandler(this.frmColorNew_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmColorNew_FormClosed);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.frmColorNew_KeyPress);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.gbWork.ResumeLayout(false);
            this.gbWork.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
