/*
 * Builds and maintains the item grid of a sales-return invoice form. Lookup lists and combos
 * (agents, transports, item groups, units, godowns) are filled from data-layer calls, AddColumns
 * lays out dataGridView1, and the entry fields are validated and then written into grid rows. Flag
 * picks the write mode: "N" inserts a new row and "E" overwrites the row at IntRow, while SaveFlag
 * ("New" or "Edit") gates AddItem and FillItemGV. After an add, Clear_GridTextBoxes resets the
 * fields and sets IntRow back to -1. Item rows carry "I" in column 10, which the duplicate and
 * position scans look for, and txtP and txtTotal are read from the last grid row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Weldano;
using ABM6_Item;
using ABM6_Challan; 
using ABM6_Challan.Defination;
using System.Text.RegularExpressions;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressSRNew : Form
    {
        #region Sub AlstItem_ShowList
   
        /// <summary>
        /// Places the agent lookup 650 pixels right of and 15 below the top-left corner of gbWork,
        /// keeps its own width, and fixes the height at 350. It then fills the lookup with the
        /// accounts of the agent group number held in Program.oGlobal.GrpAgent, which is passed as
        /// a string.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = this.gbWork.Location.X + 650;
                alstAgent.Y_Axis = this.gbWork.Location.Y + 15;
                alstAgent.W_Width = alstAgent.Width;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }

            catch (Exception err)
            {
                // The message has the form "Err ~ formName ~  method()  :   message Source :
                // source". It is shown to the user and also written to the exception log, and the
                // method returns normally afterwards, so callers never see the exception.
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the transport lookup from keyword list 1, turning each keyword into an AmisysItem
        /// whose text is the keyword value and whose id is the keyword id.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {

                List<Keyword> lstKeyword = new List<Keyword>(); 
                // The empty list created just above is replaced by the result of FillList, so only
                // the returned list is used.
                lstKeyword = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> lstItems = new List<AmisysItem>();

                for (int intRow = 0; intRow < lstKeyword.Count; intRow++)
                {
                    lstItems.Add(new AmisysItem(lstKeyword[intRow].KeyValue__Z_KeyValue, lstKeyword[intRow].Id__Z_Id));
                }

                alstTrasport.Items = lstItems;
            }

            catch (Exception err)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Index 0 of cmbGroup is always "---All---" with id 0, so the group at list position
        /// intRow sits at combo position intRow + 1. If the list is empty, the combo holds only
        /// that entry and its text is left unchanged.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> itemlist = new List<ItemGroup>();
                itemlist = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("---All---", 0));

                if (itemlist.Count > 0)
                {
                    for (int intRow = 0; intRow < itemlist.Count; intRow++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(itemlist[intRow].Name__IM_ItemName.ToString(), itemlist[intRow].Id__IM_ItemId));

                        if (itemlist[intRow].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // The +1 skips the "---All---" entry. For example, if
                            // Program.oGlobal.ItemGroup matches the third group (intRow 2), the
                            // text is taken from Items[3].
                            cmbGroup.Text = cmbGroup.Items[intRow + 1].ToString();
                        }
                    }

                    // A stored group of 0 means no particular group, so "---All---" is selected
                    // instead.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else { }
                }
                else { }

            }
            catch (Exception err)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        /// <summary>
        /// Clears and rebuilds dataGridView1 from the "SalesReturnNew" layout. blnGridChanged stays
        /// false for the whole rebuild, so anything that checks the flag sees false until the grid
        /// is ready.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;


                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // With AllowUserToAddRows off, the grid has no blank new-row at the end, so every
                // row counted by Rows.Count comes from the layout or from code.
                dataGridView1.AllowUserToAddRows = false;


                AmiGridView.SetGridViewInvoice("SalesReturnNew", ref dataGridView1);

                blnGridChanged = true;
                // Row 0 is hidden, which is why SetAddItemNew starts counting insert positions at
                // 1. If the layout produced no rows, this indexer throws and the error is shown
                // and logged.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception err)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region Sub alstDesign_ShowList

        /// <summary>
        /// Builds the same keyword-based item list as alstTrasport_ShowList, again from keyword
        /// list 1.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {


                List<Keyword> lstKeyword = new List<Keyword>();
    
                lstKeyword = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> lstItems = new List<AmisysItem>();

                for (int intRow = 0; intRow < lstKeyword.Count; intRow++)
                {
                    lstItems.Add(new AmisysItem(lstKeyword[intRow].KeyValue__Z_KeyValue, lstKeyword[intRow].Id__Z_Id));
                }
            }

            catch (Exception err)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion
         
        /// <summary>
        /// Asks whether duplicate items are allowed; a No answer returns at once.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {

                DialogResult res;

                res = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (res == DialogResult.No) 
                    { return; } 
            }
            catch (Exception err)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region Sub SetAddItemNew

        /// <summary>
        /// Adds the entered item to the grid, or overwrites row IntRow when Flag is not "N". Each
        /// validation prompt that is refused moves focus to the offending control and returns
        /// without touching the grid.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // A SelId of 0 means no item was picked from the lookup.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }

                if (txtPcs.Text.ToString() == "")
                { txtPcs.Text = "0"; }

                if (txtRate.Text.ToString() == "")
                { txtRate.Text = "0"; }

                if (txtCut.Text.ToString() == "")
                { txtCut.Text = "0"; }

                    // A Pcs value of zero or less is allowed only after the user answers Yes. The
                    // Rate check below follows the same rule.
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        System.Windows.Forms.DialogResult result;
                        result = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        if (result == System.Windows.Forms.DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }

                    if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                    {
                        System.Windows.Forms.DialogResult result;
                        result = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        if (result == System.Windows.Forms.DialogResult.No)
                        {
                            txtRate.Focus();
                            return;
                        }
                    }

                int Rows;
                string strItem = "";
                Rows = 1;

                int Len;
                // The last 34 rows are left out of the duplicate scan. For example, with 40 rows
                // Len is 6, so rows 0 to 5 are checked. With fewer than 35 rows Len is zero or
                // negative, and nothing is checked.
                Len = this.dataGridView1.Rows.Count - 34;

                // Marks strItem "T" when another item row (column 10 "I") already holds the
                // selected item id in column 4. Row IntRow is skipped, so an edited row is not
                // reported as a duplicate of itself. After Clear_GridTextBoxes IntRow is -1, so no
                // row is skipped.
                for (int intRow = 0; intRow < Len; intRow++)
                {
                    if (dataGridView1[10, intRow].Value.ToString() == "I")
                    {
                        if (intRow != IntRow)
                        {
                            if (dataGridView1[4, intRow].Value.ToString() == alstItem.SelId.ToString())
                            {
                                strItem = "T";
                            }
                        }
                    }
                }

                if (strItem.ToString() == "T")
                {
                    System.Windows.Forms.DialogResult result;
                    result = System.Windows.Forms.MessageBox.Show("Do You want to allow Duplicate Item ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }


                // In add mode the insert position is 1 plus the number of "I" rows in the whole
                // grid. For example, 3 existing item rows give Rows = 4, so the new row goes in at
                // index 4. Every row scanned must hold a value in column 10, because ToString() is
                // called on it.
                if (Flag == "N")
                {
                    for (int intRow = 0; intRow <= this.dataGridView1.Rows.Count - 1; intRow++)
                    {
                        if (this.dataGridView1[10, intRow].Value.ToString() == "I")
                        { Rows++; }
                    }


                    dataGridView1.Rows.Insert(Rows, 1);
                }
                else
                {
                    // Any other Flag reuses the row picked for editing and writes over it in
                    // place.
                    Rows = IntRow;
                }

                // Column 0 gets the row index as its serial. Column 4 holds the item id that the
                // duplicate scan compares against.
                this.dataGridView1[0, Rows].Value = Rows;
                this.dataGridView1[1, Rows].Value = alstCustomer.SelId;
                this.dataGridView1[2, Rows].Value = alstItem.SelGroupId.ToString();
                this.dataGridView1[3, Rows].Value = alstItem.SelGroup.ToString();
                this.dataGridView1[4, Rows].Value = alstItem.SelId.ToString();
                this.dataGridView1[5, Rows].Value = alstItem.SelText.ToString();
                this.dataGridView1[7, Rows].Value = txtDesign.Text;
                this.dataGridView1[21, Rows].Value = txtItemRemarks.Text;
                this.dataGridView1[23, Rows].Value = txtTrnasBaleNo.Text;
                this.dataGridView1[24, Rows].Value = cmbGoDown.Text;
                
                
                // The "I" marker is what later duplicate and position scans count, so every row
                // written here must carry it.
                this.dataGridView1[10, Rows].Value = "I";          // Flag
                this.dataGridView1[26, Rows].Value = double.Parse(txtCut.Text.ToString());
                this.dataGridView1[28, Rows].Value = double.Parse(txtPcs.Text.ToString());
                this.dataGridView1[31, Rows].Value = "P";          // Trans Type
                // Pcs is stored twice, in columns 28 and 33, and txtP later reads column 28.
                this.dataGridView1[33, Rows].Value = double.Parse(txtPcs.Text.ToString()); ;

                this.dataGridView1[34, Rows].Value = double.Parse(txtRate.Text);
                double x = Convert.ToDouble(txtPcs.Text);
                double y = Convert.ToDouble(txtRate.Text);
                // The amount in column 35 is pcs times rate. For example, 12 pcs at a rate of 45.5
                // gives 546.
                double z = x * y;
                this.dataGridView1[35, Rows].Value = z;

                // The current cell is moved to the last row first and then to the written row,
                // which brings the last row into view before settling on the new one.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, Rows];
                // txtP and txtTotal are copied from columns 28 and 35 of the last grid row, not
                // from the row just written.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                Flag = "N";
                // The ampersand makes Alt+A the button's access key. Together with Flag "N", it
                // returns the form to add mode.
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception err)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion




        #region SetAddItemEdit

        public void SetAddItemEdit()
        {
            
            try
            {
                int Rows;
                Rows = IntRow;
                int dgvRows;
                // The row count is captured before the writes and used below to read the last row
                // into txtP and txtTotal.
                dgvRows = dataGridView1.Rows.Count;

                // A Yes answer here does not let a zero Pcs through, because the next check
                // rejects it. For example, Pcs 0 with Rate 10 gets past this prompt and is then
                // refused, so only a zero or negative Rate can actually be saved.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    System.Windows.Forms.DialogResult result;
                    result = System.Windows.Forms.MessageBox.Show("Do You want to allow Zero Value ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (result == System.Windows.Forms.DialogResult.No)
                    {
                        
                        return;
                    }
                
                }

                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Pcs. Must be greater then zero");
                    return;
                }
 

                dataGridView1[0, Rows].Value = Rows;
                this.dataGridView1[1, Rows].Value = alstCustomer.SelId;
                this.dataGridView1[2, Rows].Value = alstItem.SelGroupId.ToString();
                this.dataGridView1[3, Rows].Value = alstItem.SelGroup.ToString();
                this.dataGridView1[4, Rows].Value = alstItem.SelId.ToString();
                this.dataGridView1[5, Rows].Value = alstItem.SelText.ToString();
                this.dataGridView1[7, Rows].Value = txtDesign.Text;
                this.dataGridView1[21, Rows].Value = txtItemRemarks.Text;
                this.dataGridView1[23, Rows].Value = txtTrnasBaleNo.Text;
                this.dataGridView1[24, Rows].Value = cmbGoDown.Text;
                // Column layout matches SetAddItemNew: 10 holds the "I" marker, 26 cut, 28 and 33
                // pcs, 34 rate and 35 the pcs times rate amount.
                this.dataGridView1[10, Rows].Value = "I";          // Flag
                this.dataGridView1[26, Rows].Value = double.Parse(txtCut.Text.ToString());
                this.dataGridView1[28, Rows].Value = double.Parse(txtPcs.Text.ToString());
                this.dataGridView1[31, Rows].Value = "P";          // Trans Type
                this.dataGridView1[33, Rows].Value = double.Parse(txtPcs.Text.ToString()); ;

                this.dataGridView1[34, Rows].Value = double.Parse(txtRate.Text);
                double x = Convert.ToDouble(txtPcs.Text);
                double y = Convert.ToDouble(txtRate.Text);
                double z = x * y;
                this.dataGridView1[35, Rows].Value = z;
                txtP.Text = dataGridView1[28, dgvRows - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dgvRows - 1].Value.ToString();
                // Writing the row ends edit mode: Flag goes back to "N" and the button caption
                // back to "&Add". The entry fields are left as they are.
                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception err)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion




        #region AddItem
        /// <summary>
        /// Routes an add request by mode. It does nothing unless SaveFlag is "New" or "Edit", and
        /// then Flag "N" goes to SetAddItemNew and Flag "E" to SetAddItemEdit.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                
                    // The empty-text warning does not return. On the SetAddItemNew path, that
                    // method's own SelId check still applies.
                    if (this.alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item...");
                    }

                    if (SaveFlag == "New" || SaveFlag == "Edit")
                    {
                        if (Flag == "N")
                        {
                            SetAddItemNew();
                        }
                        else if (Flag == "E")
                        {
                            SetAddItemEdit();
                        }
                    }            

            }
            catch (Exception err)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        /// <summary>
        /// Adds or updates the row through SetAddItemNew, which itself chooses between insert and
        /// overwrite from Flag. Focus then moves according to the company INI value for SalesReturn
        /// / AddItemFocus.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                string strFocus = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturn", "AddItemFocus", "Group");

                // "Item" focuses the item lookup and "Barcode" leaves focus where it is. Any other
                // value focuses cmbGroup.
                if (strFocus == "Item")
                {
                    alstItem.Focus();
                }

                else if (strFocus != "Barcode")
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception err)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the entry area after a row is written. IntRow goes to -1 so no grid row counts as
        /// being edited, and the unit and godown combos are refilled, which puts them back on their
        /// default selections.
        /// </summary>
        public void Clear_GridTextBoxes()
        {

            try
            {
                IntRow = -1;
                txtPcs.Text = "";

                alstItem.Clear();
                txtRate.Text = ""; 
                  txtItemRemarks.Text = "";
                txtTrnasBaleNo.Text = ""; 
                cmbGroup.Focus();

                txtDesign.Text = "";
                Fill_ComboUnit();
                Fill_ComboGodown();
                IntRow = -1;
            }
            catch (Exception err)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }







         /// <summary>
         /// Refills cmbUnit from all unit records and selects the first one. With no units, the
         /// combo is left empty and has no selection text.
         /// </summary>
         public void Fill_ComboUnit()
        {
              try
            {
                List<UnitMaster> lstUnit = new List<UnitMaster>();
                lstUnit = Program.ObjUnitMasterDL.ReadAll();

                cmbUnit.Items.Clear();

                if (lstUnit.Count > 0)
                {
                    for (int intRow = 0; intRow < lstUnit.Count; intRow++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(lstUnit[intRow].Unit__UM_Unit.ToString(),lstUnit[intRow].UnitID__UM_Id));
                    }

                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
                else { }

            }
            catch (Exception err)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }


         /// <summary>
         /// Refills cmbGoDown with a "----" entry (id 0) first, followed by the godown records. The
         /// text is set to the global default godown name when one is set, and to the "----" entry
         /// otherwise.
         /// </summary>
         public void Fill_ComboGodown()
         {
             try
             {
                 List<GodownMaster> lstGodown = new List<GodownMaster>();
                 lstGodown = Program.ObjItemDL.ComboItemGodown();

                 cmbGoDown.Items.Clear();
                 cmbGoDown.Items.Add(new AmisysItem("----", 0));

                 if (lstGodown.Count > 0)
                 {
                     for (int intRow = 0; intRow < lstGodown.Count; intRow++)
                     {
                         cmbGoDown.Items.Add(new AmisysItem(lstGodown[intRow].Name__GM_Name.ToString(), lstGodown[intRow].Id__GM_Id));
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
             catch (Exception err)
             {
                 LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }


         }

        #region ---------------  FillItemGV() --------------

        /// <summary>
        /// Writes the entry fields into the grid using a different column layout from
        /// SetAddItemNew: 0 is a 1-based serial, 1 and 2 the group, 3 the item id, 7 pcs, 8 rate, 9
        /// amount and 10 remarks. SaveFlag selects the branch and Flag chooses append or overwrite.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {

                int intRow = 0;


                if (SaveFlag == "New")
                {

                    if (this.alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }

                    if (Flag == "N")
                    {
                        int Rows;
                        Rows = this.dataGridView1.Rows.Count;

                        // Every grid row must hold an integer in column 3, because int.Parse runs
                        // on it. A row whose item id equals the selected one stops the add.
                        for (intRow = 0; intRow < Rows; intRow++)
                        {
                            int ItemID;
                            ItemID = int.Parse(dataGridView1[3, intRow].Value.ToString());
                            if (ItemID == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;

                            }
                        }

                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        intRow = this.dataGridView1.Rows.Count;
                        // Rows are appended only while the grid has 22 rows or fewer. For example,
                        // 22 rows gives a new row at index 22 with serial 23, and 23 rows shows
                        // "Record Can Not Be Added".
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            this.dataGridView1.Rows.Add();

                            this.dataGridView1[0, intRow].Value = intRow + 1;

                            AmisysItem objItem;
                            objItem = (AmisysItem)cmbGroup.SelectedItem;

                            this.dataGridView1[1, intRow].Value = alstItem.SelGroupId.ToString(); ;
                            this.dataGridView1[2, intRow].Value = alstItem.SelGroup.ToString();
                            this.dataGridView1[3, intRow].Value = alstItem.SelId.ToString();
                            this.dataGridView1[7, intRow].Value = Convert.ToDouble(txtPcs.Text.ToString());

                            this.dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            double x = Convert.ToDouble(txtPcs.Text);
                            double y = Convert.ToDouble(txtRate.Text);
                            double z = x * y;
                            this.dataGridView1[9, intRow].Value = z;
                            this.dataGridView1[10, intRow].Value = txtRemarks.Text;
                        }
                    }



                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        // The target row comes from the 1-based serial in column 0 of the current
                        // row. For example, serial 5 gives index 4. CurrentRow must not be null.
                        intRow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intRow--;


                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            this.dataGridView1[0, intRow].Value = intRow + 1;
                            this.dataGridView1[1, intRow].Value = alstItem.SelGroupId.ToString(); ;
                            this.dataGridView1[2, intRow].Value = alstItem.SelGroup.ToString();
                            this.dataGridView1[3, intRow].Value = alstItem.SelId.ToString();
                            this.dataGridView1[4, intRow].Value = alstItem.SelText.ToString();
                            this.dataGridView1[7, intRow].Value = txtPcs.Text.ToString();

                            this.dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            double x = Convert.ToDouble(txtPcs.Text);
                            double y = Convert.ToDouble(txtRate.Text);
                            double z = x * y;
                            this.dataGridView1[9, intRow].Value = z;
                            this.dataGridView1[10, intRow].Value = txtRemarks.Text;

                            // Flag is set back to "N" only when the overwrite actually happens, so
                            // a refused write leaves the form in edit mode.
                            Flag = "N";
                        }
                    }



                }

                // The "New" and "Edit" branches can both run only if SaveFlag changes in between.
                // As written, SaveFlag selects one branch.
                if (SaveFlag == "Edit")
                {

                    if (Flag == "N")
                    {
                        int Rows;
                        Rows = this.dataGridView1.Rows.Count;

                        for (intRow = 0; intRow < Rows; intRow++)
                        {
                            int ItemID;
                            ItemID = int.Parse(dataGridView1[3, intRow].Value.ToString());
                            if (ItemID == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;

                            }
                        }

                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }

                        intRow = this.dataGridView1.Rows.Count;
                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            this.dataGridView1.Rows.Add();

                            this.dataGridView1[0, intRow].Value = intRow + 1;

                            AmisysItem objItem;
                            objItem = (AmisysItem)cmbGroup.SelectedItem;

                            this.dataGridView1[1, intRow].Value = alstItem.SelGroupId.ToString(); ;
                            this.dataGridView1[2, intRow].Value = alstItem.SelGroup.ToString();
                            this.dataGridView1[3, intRow].Value = alstItem.SelId.ToString();
                            this.dataGridView1[4, intRow].Value = alstItem.SelText.ToString();
                            this.dataGridView1[7, intRow].Value = txtPcs.Text.ToString();

                            this.dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            double x = Convert.ToDouble(txtPcs.Text);
                            double y = Convert.ToDouble(txtRate.Text);
                            double z = x * y;
                            this.dataGridView1[9, intRow].Value = z;
                        }
                    }

                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }

                        intRow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        intRow--;


                        if (intRow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            this.dataGridView1[0, intRow].Value = intRow + 1;

                            AmisysItem objItem;
                            // In this branch the group columns come from the cmbGroup selection
                            // rather than from the item lookup, so cmbGroup must have a selected
                            // AmisysItem, or objItem is null and the write fails.
                            objItem = (AmisysItem)cmbGroup.SelectedItem;
                            this.dataGridView1[1, intRow].Value = objItem.Value.ToString();
                            this.dataGridView1[2, intRow].Value = objItem.Text.ToString();
                            this.dataGridView1[3, intRow].Value = alstItem.SelId;
                            this.dataGridView1[4, intRow].Value = alstItem.SelText;
                            this.dataGridView1[7, intRow].Value = txtPcs.Text.ToString();
                            this.dataGridView1[8, intRow].Value = Convert.ToDouble(txtRate.Text);
                            double x = Convert.ToDouble(txtPcs.Text);
                            double y = Convert.ToDouble(txtRate.Text);
                            double z = x * y;
                            this.dataGridView1[9, intRow].Value = z;
                            this.dataGridView1[10, intRow].Value = txtRemarks.Text;

                            Flag = "N";
                        }
                    }

                }



            }
            catch (Exception err)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region ---------------  Fill_Trandata() --------------

        /// <summary>
        /// Loads the current grid row back into the entry fields so it can be edited. CurrentRow
        /// must not be null, because its index is read in both branches.
        /// </summary>
        public void Fill_Trandata(long Id ,int ItemId,int GrpId,int DesginId)
        {
            try
            {
                if (this.SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan objchallan = new ABM6_Challan.Defination.Challan();
                    ChallanTransaction objTran = new ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();

                    string strItem = alstItem.SelText;
                    string strGrp = cmbGroup.Text;
                    // In "New" mode pcs, rate and remarks come from columns 28, 34 and 21,
                    // matching the layout SetAddItemNew writes.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                    
                }

                else
                {
                    PChallan objPchallan = new PChallan();

                    ChallanTransaction objTran = new ChallanTransaction();
                    ABM6_Item.Item objItem = new ABM6_Item.Item();

                    // Outside "New" mode, the item lookup is set from the item record for ItemId,
                    // and cmbGroup text is set from the group record read with Id. After that, pcs
                    // and rate are taken from the grid.
                    objItem = Program.ObjItemDL.ReadItem(ItemId);

                    alstItem.SelText = objItem.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(objItem.Id__IM_ItemId);

                    ItemGroup objItemGrp = new ItemGroup();
                    objItemGrp = Program.ObjItemDL.ReadGrpItem(Id);
                    cmbGroup.Text = objItemGrp.Name__IM_ItemName.ToString();

                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
          }
            catch (Exception err)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion


        #region Fill_Controls

        /// <summary>
        /// Fills the header fields from the first challan, lists every challan number, and then
        /// loads the grid rows through Fill_TransactionINvoice. A null list throws on Count before
        /// the try block and reaches the caller. An empty list fails on ObjChallan[0], which is
        /// caught and logged.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            int Tot = ObjChallan.Count;
            string Cn = "";
            try
            {


                this.txtid.Text = ((baseChallan)ObjChallan[0]).Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(((baseChallan)ObjChallan[0]).CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ((baseChallan)ObjChallan[0]).CustName.ToString();
                txtPrefix.Text = ((baseChallan)ObjChallan[0]).Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text = ((baseChallan)ObjChallan[0]).InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text = ((baseChallan)ObjChallan[0]).InvoiceNumber__IM_InvoiceNo.ToString();

                // Challan numbers are joined with commas and the trailing comma is trimmed. For
                // example, challans 12 and 15 give "12,15," and then "12,15".
                for(int i =0; i < Tot; i++)
                {
                    Cn = Cn + ((baseChallan)ObjChallan[i]).ChallanNo__IM_ChallanNo.ToString()+",";
                }
                txtChallanNo.Text = Cn.TrimEnd(',');


                this.txtLrNo.Text = ((baseChallan)ObjChallan[0]).LRNo__IM_LRNo.ToString();

                dtpChallanDate.Value = (DateTime)((baseChallan)ObjChallan[0]).ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = (DateTime)((baseChallan)ObjChallan[0]).LRDate__IM_LRDate;


                

                alstAgent.SelId = int.Parse(((baseChallan)ObjChallan[0]).AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ((baseChallan)ObjChallan[0]).AgentName.ToString();
                alstTrasport.SelText = ((baseChallan)ObjChallan[0]).TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ((baseChallan)ObjChallan[0]).DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ((baseChallan)ObjChallan[0]).Remarks1__IM_Remarks1;
                
                  // The grid must be filled before the totals are read, because txtP and txtTotal
                  // come from columns 28 and 35 of the last row, as they do after adding an item.
                  Fill_TransactionINvoice(ObjChallan);

                  int rows;
                  rows = dataGridView1.Rows.Count;
                  txtP.Text = dataGridView1[28, rows - 1].Value.ToString();
                  txtTotal.Text = dataGridView1[35, rows - 1].Value.ToString();

            }
             catch (Exception err)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message) + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }



        #endregion





    }
}
