/*
 * Builds and edits one item record: on load it fills the group, sub group, unit and HSN combos,
 * then either clears the fields for a new item or waits for Fill_ControlsWithData to load one.
 * SaveFlag, ItemId and objRead are shared by every step: Clear_Controls resets them,
 * Fill_ControlsWithData sets them, and Set_DataObject reads them to decide whether the saved
 * object carries the stored keys. Save runs Validate_Entry, then Set_DataObject, then ItemDL.Save.
 * After a save, an edit closes the form and a new entry clears it for the next item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.Item
{
    /// <summary>
    /// The item entry (Master > Item > ItemNew): an items row of flag "I" with its name, display
    /// name, code, group, sub group, unit, HSN, purchase and sale rate, MRP, opening stock,
    /// re-order level and description, saved through ItemDL.Save. The bills' item pickers list
    /// the items of a group (MyGridItemList leaves out group 0), so an item needs its group and
    /// unit. SaveFlag "New" or "Edit"; ItemId the item edited.
    /// </summary>
    public partial class frmItemNew : Form
    {
        /// <summary>
        /// Holds the last message built, so the same text is both shown and written to the log.
        /// </summary>
        string LogMessage;
        public string SaveFlag = "New";
        public long ItemId = 0;
        /// <summary>
        /// The item as last read for editing; Set_DataObject takes its id, MacId and RecordId from
        /// here, and Clear_Controls sets it to null.
        /// </summary>
        ABM6_Item.Item objRead;

        public frmItemNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The menu keeps this screen to show it again while it has a Name: once closed (and
        /// disposed) it is let go, so the next menu click makes a new one.
        /// </summary>
        private void frmItemNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the reference only when it points to this form, so closing some other
            // instance never drops the screen the menu currently holds.
            if (Program.frmZItemNew == this)
            {
                Program.frmZItemNew = null;
            }
        }

        /// <summary>
        /// Runs on the first Show. Fill_ControlsWithData has to be called after this point, because
        /// each combo is cleared and refilled here, which would undo selections made earlier.
        /// </summary>
        private void frmItemNew_Load(object sender, EventArgs e)
        {
            try
            {
                AmiTheme2016.ApplyTheme(this);
                Fill_Combo(cmbGroup, "G");
                Fill_Combo(cmbSubGroup, "SG");
                cmbUnit.Items.Clear();
                List<UnitMaster> lstUnit = Program.ObjUnitMasterDL.ReadAll();
                for (int i = 0; i < lstUnit.Count; i++)
                {
                    // Units have no blank entry, so Clear_Controls can preselect the first one.
                    cmbUnit.Items.Add(new AmisysItem(lstUnit[i].UnitCode__UM_UnitCode, lstUnit[i].UnitID__UM_Id));
                }
                cmbHSN.Items.Clear();
                // A blank HSN with value 0 comes first, so an item can be saved with no HSN and
                // Value then yields 0.
                cmbHSN.Items.Add(new AmisysItem("", 0));
                DataTable dt = new DataTable();
                Program.ObjItemDL.ReadAll_HSN(ref dt, 0, "", "");
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    cmbHSN.Items.Add(new AmisysItem(dt.Rows[i]["HM_HSNCode"].ToString(), Convert.ToInt64(dt.Rows[i]["HM_Id"])));
                }
                // In edit mode the fields are left for Fill_ControlsWithData to fill.
                if (SaveFlag == "New")
                {
                    Clear_Controls();
                }
            }
            catch (Exception ex)
            {
                // A failure here reports the form name, method, message and source, and any combos
                // filled before the error stay filled.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>Fills c with the groups (flag "G") or sub groups ("SG"); sub groups start with none.</summary>
        void Fill_Combo(ComboBox c, string Flag)
        {
            // Clearing first keeps a repeated call from adding duplicates.
            c.Items.Clear();
            if (Flag == "SG")
            {
                // Only sub groups get a blank entry of value 0, which makes them optional; the
                // group combo has none, so Validate_Entry insists on one.
                c.Items.Add(new AmisysItem("", 0));
            }
            List<ItemGroup> lstGroup = Program.ObjItemDL.comboItemGrp(Flag, "");
            for (int i = 0; i < lstGroup.Count; i++)
            {
                c.Items.Add(new AmisysItem(lstGroup[i].Name__IM_ItemName, lstGroup[i].Id__IM_ItemId));
            }
        }

        private void frmItemNew_Activated(object sender, EventArgs e)
        {
            txtName.Focus();
        }

        public void Clear_Controls()
        {
            // Back in New mode with ItemId 0 and objRead null, the next Set_DataObject copies no
            // stored keys and so builds an insert.
            SaveFlag = "New";
            ItemId = 0;
            objRead = null;
            txtName.Text = "";
            txtAlias.Text = "";
            txtCode.Text = "";
            txtDesc.Text = "";
            // Numeric boxes start at "0", so Amount reads 0 from them until they are changed.
            txtPRate.Text = "0";
            txtSRate.Text = "0";
            txtMRP.Text = "0";
            txtOpening.Text = "0";
            txtReOrder.Text = "0";
            // With no group selected, a save stops at the group check in Validate_Entry.
            cmbGroup.SelectedIndex = -1;
            frmItemGroupNew.Pick(cmbSubGroup, 0);
            // Preselects the first unit when any exist; an empty unit list leaves -1, and
            // Validate_Entry then refuses to save.
            cmbUnit.SelectedIndex = cmbUnit.Items.Count > 0 ? 0 : -1;
            frmItemGroupNew.Pick(cmbHSN, 0);
            txtName.Focus();
        }

        /// <summary>Shows item Id for editing.</summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // If this read throws, the catch reports it and the mode stays unchanged; once it
                // returns, the form is in edit mode for Id.
                objRead = Program.ObjItemDL.ReadItemNew(Id, "I");
                SaveFlag = "Edit";
                ItemId = Id;
                txtName.Text = objRead.Name__IM_ItemName;
                txtAlias.Text = objRead.DisplayName__IM_ItemAlias;
                txtCode.Text = objRead.Code__IM_ItemCode;
                txtDesc.Text = objRead.ItemDesc__IM_ItemDesc;
                txtPRate.Text = objRead.PurchaseRate1__IM_PRate1.ToString();
                txtSRate.Text = objRead.SaleRate1__IM_SRate1.ToString();
                txtMRP.Text = objRead.MRP__IM_MRP.ToString();
                txtOpening.Text = objRead.Opening__IM_Opening.ToString();
                txtReOrder.Text = objRead.ReOrderLevel__IM_ReOrderLevel.ToString();
                // Combos are selected by the stored ids, so this must run after Load has filled
                // them.
                frmItemGroupNew.Pick(cmbGroup, objRead.GroupNo__IM_GrpNo);
                frmItemGroupNew.Pick(cmbSubGroup, objRead.SubGroupNo__IM_SubGrpNo);
                frmItemGroupNew.Pick(cmbUnit, objRead.UnitId__IM_UnitId);
                frmItemGroupNew.Pick(cmbHSN, objRead.HSNId__IM_HSNId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks run in this order: name, group, unit, then the duplicate name. The first failure
        /// shows a warning, focuses its control and returns false. The database lookup runs only
        /// after the on-screen checks pass.
        /// </summary>
        public bool Validate_Entry()
        {
            if (txtName.Text.Trim() == "")
            {
                MessageBox.Show("Please Enter Item Name", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return false;
            }
            if (cmbGroup.SelectedItem == null)
            {
                MessageBox.Show("Please Select Group", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbGroup.Focus();
                return false;
            }
            if (cmbUnit.SelectedItem == null)
            {
                MessageBox.Show("Please Select Unit", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbUnit.Focus();
                return false;
            }
            // Passes the trimmed name, the current ItemId (0 for a new item) and flag "I".
            if (Program.ObjItemDL.IsDuplicate_ItemName(txtName.Text.Trim(), ItemId, "I"))
            {
                MessageBox.Show("Item Name Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtName.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Parses with the current culture. Empty or non-numeric text gives 0, e.g. "12.5" gives
        /// 12.5 and "abc" gives 0.
        /// </summary>
        static double Amount(TextBox t)
        {
            double d;
            return double.TryParse(t.Text, out d) ? d : 0;
        }

        /// <summary>
        /// Gives 0 when nothing is selected; the cast works here because these combos are filled
        /// only with AmisysItem entries.
        /// </summary>
        static long Value(ComboBox c)
        {
            return c.SelectedItem == null ? 0 : ((AmisysItem)c.SelectedItem).Value;
        }

        public ABM6_Item.Item Set_DataObject()
        {
            ABM6_Item.Item obj = new ABM6_Item.Item();
            obj.SaveFlag = SaveFlag;
            // Only an edit with a read item carries the stored keys; the WhereCondition names the
            // row by id, e.g. "IM_ItemId = 42".
            if (SaveFlag == "Edit" && objRead != null)
            {
                obj.Id__IM_ItemId = objRead.Id__IM_ItemId;
                obj.MacId__IM_MacId = objRead.MacId__IM_MacId;
                obj.RecordId__IM_RecId = objRead.RecordId__IM_RecId;
                obj.WhereCondition = "IM_ItemId = " + obj.Id__IM_ItemId;
                // ItemDL.Save of an edited item writes its colour, size, rate slab and catalogue
                // rows again from obj: give it those it has.
                frmItemCatalogueNew.Read_Rows(obj);
            }
            obj.Name__IM_ItemName = txtName.Text.Trim();
            // A blank display name falls back to the name, e.g. name "Soap" with alias "" saves
            // alias "Soap".
            obj.DisplayName__IM_ItemAlias = txtAlias.Text.Trim() == "" ? txtName.Text.Trim() : txtAlias.Text.Trim();
            obj.Code__IM_ItemCode = txtCode.Text.Trim();
            obj.ItemDesc__IM_ItemDesc = txtDesc.Text.Trim();
            // Group and sub group are cast to int, while unit and HSN stay long.
            obj.GroupNo__IM_GrpNo = (int)Value(cmbGroup);
            obj.SubGroupNo__IM_SubGrpNo = (int)Value(cmbSubGroup);
            obj.UnitId__IM_UnitId = Value(cmbUnit);
            obj.HSNId__IM_HSNId = Value(cmbHSN);
            obj.PurchaseRate1__IM_PRate1 = Amount(txtPRate);
            obj.SaleRate1__IM_SRate1 = Amount(txtSRate);
            obj.MRP__IM_MRP = Amount(txtMRP);
            obj.Opening__IM_Opening = Amount(txtOpening);
            obj.ReOrderLevel__IM_ReOrderLevel = Amount(txtReOrder);
            obj.UserId__IM_UserId = Program.UserId;
            obj.Year__IM_Year = Program.CurrentYear;
            // Both dates are set to now on every save, edits included.
            obj.EntryDate__IM_EntryDate = DateTime.Now;
            obj.ModifiedDate__IM_ModifiedDate = DateTime.Now;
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
                // If Save throws, the catch reports it and the form keeps its entries and mode, so
                // the user can retry.
                Program.ObjItemDL.Save(Set_DataObject());
                LogMessage = "Record Saved Successfully";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // After an edit the form closes, which also releases the menu's reference; after a
                // new entry it clears and stays open for the next item.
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
