using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The item group entry (Master > ItemGroup > ItemGroup New): an items row of flag "G" with
    /// its name, display name, code and description, saved through ItemDL.Save. The sub group
    /// entry is this screen over flag "SG", whose row names its group in IM_GrpNo.
    /// SaveFlag "New" or "Edit"; ItemId the record edited.
    /// </summary>
    public partial class frmItemGroupNew : Form
    {
        protected string LogMessage;
        public string SaveFlag = "New";
        public long ItemId = 0;
        ItemGroup objRead;

        public frmItemGroupNew()
        {
            InitializeComponent();
            // The screens over this one go by their own name (the title the theme shows, the menu's
            // cache).
            Name = GetType().Name;
        }

        /// <summary>The IM_Flag of the records this screen saves.</summary>
        protected virtual string Flag
        {
            get { return "G"; }
        }

        /// <summary>
        /// The menu keeps this screen to show it again while it has a Name: once closed (and
        /// disposed) it is let go, so the next menu click makes a new one.
        /// </summary>
        private void frmItemGroupNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Program.frmZItemGroupNew == this)
            {
                Program.frmZItemGroupNew = null;
            }
            if (Program.frmZItemsubGroupNew == this)
            {
                Program.frmZItemsubGroupNew = null;
            }
        }

        protected void frmItemGroupNew_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                lblGroup.Visible = cmbGroup.Visible = Flag == "SG";
                if (Flag == "SG")
                {
                    cmbGroup.Items.Clear();
                    List<ItemGroup> lstGroup = Program.ObjItemDL.comboItemGrp("G", "");
                    for (int i = 0; i < lstGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstGroup[i].Name__IM_ItemName, lstGroup[i].Id__IM_ItemId));
                    }
                }
                if (SaveFlag == "New")
                {
                    Clear_Controls();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        protected void frmItemGroupNew_Activated(object sender, EventArgs e)
        {
            txtName.Focus();
        }

        public void Clear_Controls()
        {
            SaveFlag = "New";
            ItemId = 0;
            objRead = null;
            txtName.Text = "";
            txtAlias.Text = "";
            txtCode.Text = "";
            txtDesc.Text = "";
            cmbGroup.SelectedIndex = -1;
            txtName.Focus();
        }

        /// <summary>Shows record Id for editing.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                objRead = Program.ObjItemDL.Read(Id, Flag);
                SaveFlag = "Edit";
                ItemId = Id;
                txtName.Text = objRead.Name__IM_ItemName;
                txtAlias.Text = objRead.DisplayName__IM_ItemAlias;
                txtCode.Text = objRead.Code__IM_ItemCode;
                txtDesc.Text = objRead.ItemDesc__IM_ItemDesc;
                Pick(cmbGroup, objRead.GroupNo__IM_GrpNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Selects the entry of the combo whose value is Value.</summary>
        internal static void Pick(ComboBox c, long Value)
        {
            c.SelectedIndex = -1;
            for (int i = 0; i < c.Items.Count; i++)
            {
                if (((AmisysItem)c.Items[i]).Value == Value)
                {
                    c.SelectedIndex = i;
                }
            }
        }

        public bool Validate_Entry()
        {
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("Please Enter Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return false;
            }
            if (Flag == "SG" && cmbGroup.SelectedItem == null)
            {
                MessageBox.Show("Please Select Group", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbGroup.Focus();
                return false;
            }
            if (Program.ObjItemDL.IsDuplicate_ItemName(txtName.Text.Trim(), ItemId, Flag))
            {
                MessageBox.Show("Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return false;
            }
            return true;
        }

        public baseItem Set_DataObject()
        {
            baseItem obj = Flag == "SG" ? (baseItem)new ItemSubGroup() : new ItemGroup();
            obj.SaveFlag = SaveFlag;
            if (SaveFlag == "Edit" && objRead != null)
            {
                obj.Id__IM_ItemId = objRead.Id__IM_ItemId;
                obj.MacId__IM_MacId = objRead.MacId__IM_MacId;
                obj.RecordId__IM_RecId = objRead.RecordId__IM_RecId;
                obj.WhereCondition = "IM_ItemId = " + obj.Id__IM_ItemId;
            }
            obj.Name__IM_ItemName = txtName.Text.Trim();
            obj.DisplayName__IM_ItemAlias = txtAlias.Text.Trim() == "" ? txtName.Text.Trim() : txtAlias.Text.Trim();
            obj.Code__IM_ItemCode = txtCode.Text.Trim();
            obj.ItemDesc__IM_ItemDesc = txtDesc.Text.Trim();
            obj.GroupNo__IM_GrpNo = cmbGroup.SelectedItem == null ? 0 : (int)((AmisysItem)cmbGroup.SelectedItem).Value;
            obj.UserId__IM_UserId = Program.UserId;
            obj.Year__IM_Year = Program.CurrentYear;
            obj.EntryDate__IM_EntryDate = DateTime.Now;
            obj.ModifiedDate__IM_ModifiedDate = DateTime.Now;
            return obj;
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Validate_Entry())
                {
                    return;
                }
                Program.ObjItemDL.Save(Set_DataObject());
                LogMessage = "Record Saved Successfully";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                if (SaveFlag == "Edit")
                {
                    Close();
                }
                else
                {
                    Clear_Controls();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
