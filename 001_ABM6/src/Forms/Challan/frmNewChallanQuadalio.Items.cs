/*
 * Fills the challan form's lookup controls and keeps the item grid in dataGridView1 in step with
 * the entry boxes below it. The combo and list fillers read accounts, groups, godowns, categories
 * and keywords from the Program data-layer objects. AddColumns rebuilds the grid layout with row 0
 * hidden, so item rows start at index 1 and are marked "I" in column 10. SetAddItemNew checks the
 * boxes, then inserts or overwrites a row, and btnAdd_Click follows it with Set_Category. When a
 * saved challan is loaded, Fill_ControlsForInvoice fills the header and then calls
 * Fill_TransactionINvoice, which rebuilds the grid from each challan's ItemDetail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using ObbeNix;
using System.Data.SqlClient;
using Weldano;
using ABM6_Account;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Challan;
using ABM6_Challan.Defination;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanQuadalio : Form
    {
        /// <summary>
        /// Adds only the account whose id equals Program.oGlobal.SalesAcc, taken from the accounts
        /// of the sales group. It then shows the first combo entry. If no account matches, Items[0]
        /// throws ArgumentOutOfRangeException, and the catch block shows and logs it.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                string saveId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                saveId = Program.oGlobal.SalesAcc.ToString();

                long IntSaveId = Convert.ToInt64(saveId.ToString());
                int i = 0;
                List<ABM6_Account.Account> Objcls = new List<ABM6_Account.Account>();
                Objcls = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (Objcls.Count > 0)
                {
                    for (int j = 0; j < Objcls.Count; j++)
                    {
                        if (IntSaveId == Objcls[j].Id__AM_AccId)
                        {
                            i = j;
                            cmbSales.Items.Add(new AmisysItem(Objcls[j].Name__AM_AccName.ToString(), Objcls[j].Id__AM_AccId, Objcls[j].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                        }
                    }
                    cmbSales.Text = cmbSales.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Binds the categories returned by ReadAll_Category("A", 1) as a DataTable, showing
        /// CM_Name and returning CM_Id. If the table has rows, the first one is selected. Any
        /// exception is ignored, with no message and no log entry.
        /// </summary>
        public void fill_combocategory()
        {
            try
            {
                DataTable Objdt = new DataTable();
                Program.ObjItemDL.ReadAll_Category("A",1, ref Objdt);
                if (Objdt.Rows.Count > 0)
                {
                    cmbCategory.DisplayMember = "CM_Name";
                    cmbCategory.ValueMember = "CM_Id";
                    cmbCategory.DataSource = Objdt;
                    cmbCategory.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Places the agent pop-up list 360 pixels right of and 120 pixels below the top-left
        /// corner of gbWork. It also sets the account group to search and the objCmp value the list
        /// uses.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = (gbWork.Location.X) + 360;
                alstAgent.Y_Axis = (gbWork.Location.Y) + 120;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
                alstAgent.objCmp = Program.MyCmp2;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Turns each Keyword from FillList(1) into an AmisysItem of its KeyValue and Id, and gives
        /// the whole list to alstTrasport.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<Keyword> ObjAgent = new List<Keyword>();
                ObjAgent = Program.ObjKeywordDL.FillList(1);
                List<AmisysItem> Objlst = new List<AmisysItem>();
                for (int i = 0; i < ObjAgent.Count; i++)
                    Objlst.Add(new AmisysItem(ObjAgent[i].KeyValue__Z_KeyValue, ObjAgent[i].Id__Z_Id));
                alstTrasport.Items = Objlst;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Index 0 is always the "--ALL--" entry with id 0, so a group at list position n sits at
        /// combo index n + 1. For example, if the third group (n = 2) matches
        /// Program.oGlobal.ItemGroup, Items[3] is selected. A global group of 0 selects "--ALL--".
        /// If the list is empty, nothing is selected.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> ObjcmbIGrp = new List<ItemGroup>();
                ObjcmbIGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (ObjcmbIGrp.Count > 0)
                {
                    for (int intIGrpNo = 0; intIGrpNo < ObjcmbIGrp.Count; intIGrpNo++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(ObjcmbIGrp[intIGrpNo].Name__IM_ItemName.ToString(), ObjcmbIGrp[intIGrpNo].Id__IM_ItemId));

                        if (ObjcmbIGrp[intIGrpNo].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[intIGrpNo + 1].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroup == 0)
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears every row and column and applies the stored "ChallanItemNew" layout through
        /// AmiGridView.SetGridViewInvoice. It also turns off the user's new-row line, so rows are
        /// only added by code.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.AllowUserToAddRows = false;
                // blnGridChanged is false during the rebuild and true afterwards, so code that
                // checks it can tell the grid is being rebuilt.
                blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewInvoice("ChallanItemNew", ref dataGridView1);
                blnGridChanged = true;

                // Hiding row 0 is why SetAddItemNew starts rowIndex at 1 and why
                // Fill_TransactionINvoice increments rowNo before its first insert.
                dataGridView1.Rows[0].Visible = false;

                int _rcnt = dataGridView1.Rows.Count;
                RD = dataGridView1[3, _rcnt - 25].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Asks the same Yes/No question as the duplicate check in SetAddItemNew. Either answer
        /// only ends the method.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult _err = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (_err == DialogResult.No)
                {
                    return;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks the entry boxes and writes them into one grid row. In add mode (Flag "N") a new
        /// row is inserted after the item rows. Otherwise row IntRow is overwritten. Afterwards it
        /// returns to add mode and clears the boxes.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (txtCut.Text.ToString() == "")
                {
                    txtCut.Text = "0";
                }

                // Only the quantity that matches the unit is checked: Cut when the unit is MTRS
                // (in any letter case), otherwise Pcs. A zero or negative quantity can be accepted
                // by answering Yes. A rate of zero or less is always refused.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtCut.Text.ToString()) <= 0)
                    {
                        DialogResult _err = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (_err == DialogResult.No)
                        {
                            txtCut.Focus();
                            return;
                        }


                    }

                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult _err = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (_err == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Please Enter Rate", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtRate.Focus();
                    return;
                }

                // An item already on another "I" row (same id in column 4) triggers the duplicate
                // question. Row IntRow is skipped, so an edited row is not counted as a duplicate
                // of itself.
                int rowIndex = 1;
                string itemFlag = "";
                int totRow = dataGridView1.Rows.Count;
                for (int i = 0; i < totRow; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            itemFlag = "T";
                        }

                    }
                }
                if (itemFlag.ToString() == "T")
                {
                    DialogResult _err = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (_err == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                if (Flag == "N")
                {
                    // Counts the "I" rows to find where the new row goes. It starts at 1 because
                    // of the hidden row 0. For example, with item rows at 1, 2 and 3, rowIndex
                    // becomes 4 and the new row is inserted there. This assumes the item rows are
                    // next to each other, straight after row 0.
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I") rowIndex++;
                    }
                    dataGridView1.Rows.Insert(rowIndex, 1);
                }
                else
                {
                    rowIndex = IntRow;
                }

                // Column 1 gets the customer id, columns 2 to 5 the item's group id, group name,
                // item id and name, column 7 the design and column 9 the barcode. Column 10 is set
                // to "I", which every other loop in this form uses to recognise item rows.
                dataGridView1[0, rowIndex].Value = rowIndex;
                dataGridView1[1, rowIndex].Value = alstCustomer.SelId;

                dataGridView1[2, rowIndex].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, rowIndex].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, rowIndex].Value = alstItem.SelId;
                dataGridView1[5, rowIndex].Value = alstItem.SelText;
                dataGridView1[7, rowIndex].Value = txtDesign.Text;
                dataGridView1[9, rowIndex].Value = txtBarCode.Text.ToString();
                dataGridView1[10, rowIndex].Value = "I";
                // Only new rows get a serial number in column 17, so an edited row keeps the one
                // it already had.
                if (Flag == "N")
                {
                    int intMaxNo = GetMaxNo_srno();
                    dataGridView1[17, rowIndex].Value = intMaxNo.ToString();
                }
                dataGridView1[21, rowIndex].Value = txtItemRemarks.Text;
                dataGridView1[23, rowIndex].Value = txtTrnasBaleNo.Text;
                dataGridView1[24, rowIndex].Value = cmbGoDown.Text.ToString();
                // Cut goes into both column 26 and column 29, and Pcs into both column 28 and
                // column 33.
                dataGridView1[26, rowIndex].Value = double.Parse(txtCut.Text.ToString());
                dataGridView1[28, rowIndex].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, rowIndex].Value = double.Parse(txtCut.Text.ToString());
                // The amount is priced by the chosen unit: pieces when the combo reads exactly
                // "PCS", otherwise metres from the Cut box. Column 31 records this as "P" or "M".
                // For example, 12 pieces at a rate of 45.5 gives 546 in column 35.
                double qty;
                if (cmbPCSMtrs.Text == "PCS") {
                    qty = Convert.ToDouble(txtPcs.Text);
                    dataGridView1[31, rowIndex].Value = "P";
                }
                else {
                    qty = Convert.ToDouble(txtCut.Text);
                    dataGridView1[31, rowIndex].Value = "M";
                }
                dataGridView1[33, rowIndex].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, rowIndex].Value = double.Parse(txtRate.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                double _XTotal;
                _XTotal = qty * Rate;
                dataGridView1[35, rowIndex].Value = _XTotal;

                // Setting CurrentCell scrolls that cell into view. The grid moves to the last row
                // first and then to the row just written, which is left as the current row.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, rowIndex];

                // txtP and txtTotal are copied from columns 28 and 35 of the grid's last row, not
                // from rowIndex.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Flag "N" and the "&Add" caption put the form back into add mode, including after
                // an edit of row IntRow.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns one more than the largest serial number in column 17 of the "I" rows, or 1 if
        /// none has a value. For example, serials 3, 7 and 5 give 4, then 8, with 8 kept, so 8 is
        /// returned. Rows with an empty column 17 are skipped, as are those loaded by
        /// Fill_TransactionINvoice, which never sets it. A value that does not parse makes the
        /// method report the error and return 0.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                int intSubNo = 1;

                for (int j = 0; j < intRows; j++)
                {
                    if (dataGridView1[10, j].Value != null && dataGridView1[10, j].Value.ToString() == "I")
                    {
                        int intsrno = 0;
                        if (dataGridView1[17, j].Value != null && dataGridView1[17, j].Value.ToString() != "")
                        {
                            intsrno = int.Parse(dataGridView1[17, j].Value.ToString());

                            if (intSubNo <= intsrno)
                            {
                                intSubNo = intsrno;
                                intSubNo += 1;
                            }
                        }
                    }
                }
                return intSubNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return 0;
            }
        }

        /// <summary>
        /// Adds or updates the row, then moves focus to the control named by the AddItemFocus
        /// setting in the company INI "Challan" section. "Item" focuses the item list, "Barcode"
        /// the barcode box, and anything else, including the default "Group", the group combo.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                string saveId = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Challan", "AddItemFocus", "Group");
                if (saveId == "Item")
                {
                    alstItem.Focus();
                }
                else if (saveId == "Barcode")
                {
                    txtBarCode.Focus();
                }
                else
                {
                    cmbGroup.Focus();

                }
                // Runs after the row is written, so the category choice reflects the grid
                // including the new row.
                Set_Category();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// If every "I" row that has a group id in column 2 holds the same id, that id becomes the
        /// item-category selection. If two ids differ, TempCatNo is reset to 0 and the scan stops.
        /// The selection is first set to Program.oGlobal.CategoryItemGrp and only replaced when an
        /// entry's IM_ItemId equals TempCatNo. For example, rows with groups 5, 5 and 5 select 5,
        /// while rows with 5 and 8 keep the global default.
        /// </summary>
        public void Set_Category()
        {
            try
            {
                long TempCatNo = 0;
                for (int intIGrpNo = 0; intIGrpNo < dataGridView1.Rows.Count; intIGrpNo++)
                {
                    if (dataGridView1[10, intIGrpNo].Value.ToString() == "I") 
                    {
                        if (dataGridView1[2, intIGrpNo].Value != null && dataGridView1[2, intIGrpNo].Value.ToString() != "")
                        {

                            if (TempCatNo == 0)
                            {
                                TempCatNo = long.Parse(dataGridView1[2, intIGrpNo].Value.ToString());
                            }
                            else
                            {
                                if (TempCatNo != long.Parse(dataGridView1[2, intIGrpNo].Value.ToString()))
                                {
                                    TempCatNo = 0;
                                    break;
                                }
                            }
                        }
                    }
                }
                cmbItemCategory.SelectedValue = Program.oGlobal.CategoryItemGrp;
                for (int i = 0; i < cmbItemCategory.Items.Count; i++)
                {
                    // Each entry is cast to DataRowView, so this relies on cmbItemCategory being
                    // bound to a DataTable by Fill_ComboItemCategory. With plain items in the
                    // combo, the cast throws and the error is reported.
                    DataRowView d = (DataRowView)cmbItemCategory.Items[i];
                    DataRow dr = d.Row;


                    if (TempCatNo == long.Parse(dr["IM_ItemId"].ToString()))
                    {
                        cmbItemCategory.SelectedValue = TempCatNo;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Index 0 is always the "----" entry with id 0. If Program.oGlobal.Godown is set, its text
        /// is selected, otherwise the placeholder is.
        /// </summary>
        public void Fill_ComboGodown()
        {
            try
            {
                List<GodownMaster> ObjcmbIGrp = new List<GodownMaster>();
                ObjcmbIGrp = Program.ObjItemDL.ComboItemGodown();
                cmbGoDown.Items.Clear();
                cmbGoDown.Items.Add(new AmisysItem("----", 0));
                if (ObjcmbIGrp.Count > 0)
                {
                    for (int intIGrpNo = 0; intIGrpNo < ObjcmbIGrp.Count; intIGrpNo++)
                    {
                        cmbGoDown.Items.Add(new AmisysItem(ObjcmbIGrp[intIGrpNo].Name__GM_Name.ToString(), ObjcmbIGrp[intIGrpNo].Id__GM_Id));
                    }
                }
                if (Program.oGlobal.Godown != "")
                {
                    cmbGoDown.Text = Program.oGlobal.Godown.ToString();
                }
                else
                {
                    cmbGoDown.Text = cmbGoDown.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empties the entry boxes and the item list, then resets the unit and godown combos to
        /// their first entries. For the godown this means the "----" placeholder, not the global
        /// default that Fill_ComboGodown applied.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                txtCut.Text = "";
                txtBarCode.Text = "";
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtBarCode.Text = "";
                cmbGroup.Focus();
                txtDesign.Text = "";
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                cmbGoDown.Text = cmbGoDown.Items[0].ToString();
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the entry boxes from the grid's current row. In "New" mode it copies columns 7,
        /// 28, 34 and 21 into design, pieces, rate and remarks. Otherwise it reads the item and its
        /// group by ItemId and GrpId from the data layer to set alstItem and cmbGroup, then copies
        /// columns 7, 28 and 34 only.
        /// </summary>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan Obj = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction Objtran = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item Objit = new ABM6_Item.Item();

                    string selItem = alstItem.SelText;
                    string selGrp = cmbGroup.Text;

                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    PChallan Objtran = new PChallan();
                    ChallanTransaction Objit = new ChallanTransaction();
                    ABM6_Item.Item OItem = new ABM6_Item.Item();
                    OItem = Program.ObjItemDL.ReadItem((long)ItemId);

                    // Sets both SelText and SelId on alstItem, so the id is the one written into
                    // column 4 if the row is saved again.
                    alstItem.SelText = ((baseItem)OItem).Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(((baseItem)OItem).Id__IM_ItemId);
                    ItemGroup OGrp = new ItemGroup();
                    OGrp = Program.ObjItemDL.ReadGrpItem((long)GrpId);
                    cmbGroup.Text = ((baseItem)OGrp).Name__IM_ItemName.ToString();

                    txtDesign.Text = dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the header controls from the first challan in the list and joins the challan
        /// numbers of all of them with commas. For example, challans 12 and 15 give "12,15". An
        /// empty list makes ObjChallan[0] throw, and the catch block reports it before any control
        /// changes.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {

            int _cntr = ObjChallan.Count;
            string _challanNo = "";
            try
            {
                txtid.Text = ((baseChallan)ObjChallan[0]).Id__IM_Id.ToString();
                alstCustomer.SelId = Int32.Parse(((baseChallan)ObjChallan[0]).CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ((baseChallan)ObjChallan[0]).CustName.ToString();
                txtPrefix.Text = ((baseChallan)ObjChallan[0]).Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ((baseChallan)ObjChallan[0]).InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ((baseChallan)ObjChallan[0]).InvoiceNumber__IM_InvoiceNo.ToString();
                
                int _cnt = 0;
                for (_cnt = 0; _cnt < _cntr; _cnt++)
                {
                    _challanNo += ((baseChallan)ObjChallan[_cnt]).ChallanNo__IM_ChallanNo.ToString() + ",";
                }

                txtChallanNo.Text = _challanNo.TrimEnd(',');
                txtLrNo.Text = ((baseChallan)ObjChallan[0]).LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ((baseChallan)ObjChallan[0]).ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ((baseChallan)ObjChallan[0]).LRDate__IM_LRDate;
                alstAgent.SelId = Int32.Parse(((baseChallan)ObjChallan[0]).AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ((baseChallan)ObjChallan[0]).AgentName.ToString();
                alstTrasport.SelText = ((baseChallan)ObjChallan[0]).TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ((baseChallan)ObjChallan[0]).DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ((baseChallan)ObjChallan[0]).Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ((baseChallan)ObjChallan[0]).Remarks2__IM_Remarks2;

                // Fills the grid only after all header fields are set. An exception in the header
                // stops the method before this line is reached.
                Fill_TransactionINvoice(ObjChallan);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid with AddColumns and then adds one row for each ItemDetail line of each
        /// challan, in list order, numbering the rows from 1 upward. For each row it reads the item
        /// to find its group number, then reads that group for its name, so each line costs two
        /// data-layer reads.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int cntlstItem = ObjlstChallanTran.Count;
                int _itemNo = 0;
                int IGroupId =0;
                int rowNo = 0;
                
                ABM6_Item.ItemGroup _itmgrp = new ABM6_Item.ItemGroup();
                ABM6_Item.Item _item = new ABM6_Item.Item();

                AddColumns();

                for (int cnt = 0; cnt < cntlstItem; cnt++)
                {
                    for (int i = 0; i < ((ABM6_Challan.Defination.Challan)ObjlstChallanTran[cnt]).ItemDetail.Count; i++)
                    {
                        rowNo++;
                        dataGridView1.Rows.Insert(rowNo, 1);

                        dataGridView1[0, rowNo].Value = rowNo;
                        _itemNo = Convert.ToInt32(((ABM6_Challan.Defination.Challan)ObjlstChallanTran[cnt]).ItemDetail[i].ItemId__IT_ItemId.ToString());
                        _item = Program.ObjItemDL.ReadItem((long)_itemNo);
                        IGroupId = Convert.ToInt32(((baseItem)_item).GroupNo__IM_GrpNo.ToString());
                        _itmgrp = Program.ObjItemDL.ReadGrpItem((long)IGroupId);

                        // Column 1 is always "1" here, where SetAddItemNew stores the customer id.
                        // Rate and subtotal go into columns 34 and 35 as strings, not doubles.
                        dataGridView1[1, rowNo].Value = "1";
                        dataGridView1[2, rowNo].Value = IGroupId;
                        dataGridView1[3, rowNo].Value = ((baseItem)_itmgrp).Name__IM_ItemName;
                        dataGridView1[4, rowNo].Value = ((ABM6_Challan.Defination.Challan)ObjlstChallanTran[cnt]).ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, rowNo].Value = ((ABM6_Challan.Defination.Challan)ObjlstChallanTran[cnt]).ItemDetail[i].ItemName.ToString();

                        dataGridView1[10, rowNo].Value = "I";

                        dataGridView1[6, rowNo].Value = ((ABM6_Challan.Defination.Challan)ObjlstChallanTran[cnt]).ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, rowNo].Value = ((ABM6_Challan.Defination.Challan)ObjlstChallanTran[cnt]).ItemDetail[i].Desc2__IT_Desc2;
                        // Stock quantity goes into column 32 and invoice quantity into column 33.
                        // Pieces and metres go into columns 28 and 29, the same columns that
                        // SetAddItemNew and Fill_Trandata use.
                        dataGridView1[32, rowNo].Value = Convert.ToDouble(((ABM6_Challan.Defination.Challan)ObjlstChallanTran[cnt]).ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, rowNo].Value = Convert.ToDouble(((ABM6_Challan.Defination.Challan)ObjlstChallanTran[cnt]).ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, rowNo].Value = Convert.ToDouble(((ABM6_Challan.Defination.Challan)ObjlstChallanTran[cnt]).ItemDetail[i].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, rowNo].Value = Convert.ToDouble(((ABM6_Challan.Defination.Challan)ObjlstChallanTran[cnt]).ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, rowNo].Value = ((ABM6_Challan.Defination.Challan)ObjlstChallanTran[cnt]).ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, rowNo].Value = ((ABM6_Challan.Defination.Challan)ObjlstChallanTran[cnt]).ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                    
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Binds the item category groups with IM_ItemName as the text and IM_ItemId as the value,
        /// the same column that Set_Category reads back. A positive Program.oGlobal.CategoryItemGrp
        /// is selected by value, otherwise the first row. An empty table leaves the combo unbound.
        /// </summary>
        public void Fill_ComboItemCategory()
        {
            try
            {
                DataTable Objt = new DataTable();
                Program.ObjItemDL.ReadItem_CategoryGroup(ref Objt);
                if (Objt.Rows.Count > 0)
                {
                    cmbItemCategory.DisplayMember = "IM_ItemName";
                    cmbItemCategory.ValueMember = "IM_ItemId";
                    cmbItemCategory.DataSource = Objt;

                    if(Program.oGlobal.CategoryItemGrp > 0)
                    {
                        cmbItemCategory.SelectedValue = Program.oGlobal.CategoryItemGrp;

                    }
                    else
                    {
                        cmbItemCategory.SelectedIndex = 0;
                    }                    
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }

}
