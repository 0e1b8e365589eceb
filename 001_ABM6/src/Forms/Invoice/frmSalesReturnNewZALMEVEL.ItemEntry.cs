/*
 * Handles item entry for a sales-return form. It fills picker lists and an item-group combo,
 * builds the item grid's columns, moves values between the entry textboxes and the grid, and loads
 * header fields and rows from a list of challans. New and edited lines go through SetAddItemNew or
 * SetAddItemEdit, reached from the Add button or from AddItem. Both write the same grid columns,
 * store pcs times rate in column 35, then set Flag back to "N" and the button caption back to
 * "&Add". The methods share form state: Flag ("N" to insert, "E" to edit), SaveFlag ("New" or
 * "Edit"), IntRow (the row being edited, -1 after clearing) and LogMessage. FillItemGV and
 * Fill_Trandata use a different column layout (item id in 3, pcs in 7, rate in 8, value in 9) from
 * the SetAddItem methods (pcs in 28, rate in 34, value in 35).
 */
namespace ABM_6.Forms.Invoice
{
    using System;
    using System.Windows.Forms;
    using System.Collections.Generic;


    public partial class frmSalesReturnNewZALMEVEL : Form
    {
        /// <summary>
        /// Create Amessy List
        /// sets the Height, width , X and Y axis
        /// fils the list form Data Tables
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                // The list is placed relative to the gbWork group box's top-left corner, 610
                // pixels right and 60 down. For example, gbWork at (12, 40) puts the list at (622,
                // 100).
                alstAgent.X_Axis = this.gbWork.Location.X + 610;
                alstAgent.Y_Axis = this.gbWork.Location.Y + 60;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                // The agent group number held in Program.oGlobal.GrpAgent is passed as a string,
                // and the accounts of that group become the list's items.
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form Name> ~  <method>()  :   <message> Source
                // : <source>". It is shown to the user first and then written to the exception
                // log. Every catch block in these methods builds and reports it the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the transport picker from keyword list number 1. Each keyword becomes an item
        /// whose text is its KeyValue and whose value is its Id.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> ObjItems = new List<ABM6_Item.Keyword>();
                // The empty list built on the line above is replaced by whatever FillList returns
                // for list number 1.
                ObjItems = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> PItems = new List<Weldano.AmisysItem>();
                for (int idx = 0; idx < ObjItems.Count; idx++)
                {
                    // Items keep the order in which FillList returned the keywords.
                    PItems.Add(new Weldano.AmisysItem(ObjItems[idx].KeyValue__Z_KeyValue, ObjItems[idx].Id__Z_Id));
                }
                // The whole converted list is assigned in one step, replacing any items the picker
                // held before.
                this.alstTrasport.Items = PItems;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This function Fills Item Group in combo Box
        /// and it is a public function so
        /// we can call it from any Class.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                // The empty list is replaced by the result of ComboItemGroup on the next line. If
                // that result is null, the Count check below throws and the catch logs it.
                List<ABM6_Item.ItemGroup> ObjItems = new List<ABM6_Item.ItemGroup>();
                ObjItems = Program.ObjItemDL.ComboItemGroup();
                // The combo is cleared first, so calling this method again does not add duplicate
                // entries.
                this.cmbGroup.Items.Clear();
                // "---All---", with value 0, always sits at combo index 0. This shifts each group:
                // the group at list position i appears at combo index i + 1.
                cmbGroup.Items.Add(new Weldano.AmisysItem("---All---", 0));
                if (ObjItems.Count > 0)
                {
                    for (int i = 0; i < ObjItems.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(ObjItems[i].Name__IM_ItemName.ToString(), ObjItems[i].Id__IM_ItemId));
                        if (ObjItems[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // The i + 1 offset accounts for the "---All---" entry. For example, if
                            // the global ItemGroup matches the third group (i = 2), the combo text
                            // is taken from combo index 3.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A global ItemGroup of 0 selects "---All---". This check runs after the loop,
                    // so it wins over any match found there. When ComboItemGroup returns no
                    // groups, only "---All---" is added and the combo text is left unset.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                    else
                    {
                    }


                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the item grid from scratch. Existing rows and columns are removed, and the
        /// layout is then taken from the shared grid helper.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged is held false while the grid is rebuilt and set true only after
                // the layout has been applied.
                this.blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridView1.AllowUserToAddRows = false;
                // The layout is chosen by the key "SalesReturnNew", and the grid is passed by
                // reference to the helper.
                Weldano.AmiGridView.SetGridViewInvoice("SalesReturnNew", ref this.dataGridView1);
                this.blnGridChanged = true;
                // Row 0 must exist after the layout call. If the grid has no rows, the indexer
                // throws and the catch logs the error. SetAddItemNew starts counting insert
                // positions at 1, after this hidden row.
                this.dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds picker items from keyword list number 1, the same list the transport picker uses.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<ABM6_Item.Keyword> ObjItems = new List<ABM6_Item.Keyword>();
                ObjItems = Program.ObjKeywordDL.FillList(1);
                List<Weldano.AmisysItem> PItems = new List<Weldano.AmisysItem>();
                for (int idx = 0; idx < ObjItems.Count; idx++)
                {
                    PItems.Add(new Weldano.AmisysItem(ObjItems[idx].KeyValue__Z_KeyValue, ObjItems[idx].Id__Z_Id));
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shows the duplicate-item question. A No answer returns at once, and any other answer
        /// falls through to the end of the method.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dlgResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dlgResult != DialogResult.No)
                { }
                else
                    return;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the value at New Location 
        /// or, when editing, at IntRow
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                // An item must be chosen before anything is checked or written. Otherwise the user
                // is told, focus moves to the item picker, and the grid is left unchanged.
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
                if (txtmtrs.Text.ToString() == "")
                {
                    txtmtrs.Text = "0";
                }

                // The unit combo is compared in upper case, so "Mtrs" and "MTRS" both check the
                // metres box. Any other text checks the pcs box instead.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    // A metres value of zero or less asks for confirmation. Answering No puts
                    // focus on the metres box and leaves without touching the grid.
                    if (Convert.ToDouble(txtmtrs.Text.ToString()) <= 0.00)
                    {
                        DialogResult dlgResult = MessageBox.Show("Do You want to allow Zero Value In Mtrs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgResult != DialogResult.No)
                        { }
                        else
                        {
                            txtmtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    // In pieces mode, a pcs value of zero or less asks for confirmation. Answering
                    // No puts focus on the pcs box and returns without changes.
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.00)
                    {
                        DialogResult dlgResult = MessageBox.Show("Do You want to allow Zero Value in Pcs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgResult != DialogResult.No)
                        { }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                // The rate is checked in both modes. A rate of zero or less also needs a Yes
                // answer before the line is written.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0.00)
                {
                    DialogResult dlgResult = MessageBox.Show("Do You want to allow Zero Value in Rate", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult != DialogResult.No)
                    { }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                int Idx;

                Idx = 1;
                String strStatus;
                strStatus = "";
                int ItemCnt;
                int i;
                i = 0;
                ItemCnt = dataGridView1.Rows.Count;
                // Scans every grid row for a duplicate item. A row counts when column 10 holds "I"
                // and column 4 equals the selected item id. The row at IntRow is skipped so that
                // re-saving the row being edited does not match itself. After Clear_GridTextBoxes
                // sets IntRow to -1, no row is skipped.
                for (i = 0; i < ItemCnt; i++)
                {
                    // Value.ToString() is called on each row's column 10 and column 4. A row with
                    // a null cell there throws, and the catch logs it.
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strStatus = "T";
                        }

                    }
                }
                // Only one prompt is shown, however many rows match. Answering No returns focus to
                // the item picker without writing.
                if (strStatus.ToString() == "T")
                {
                    DialogResult dlgResult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult != DialogResult.No)
                    { }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }


                // With Flag "N" a new row is inserted. With any other Flag, the row at IntRow is
                // overwritten in place.
                if (Flag == "N")
                {

                    int Row;
                    Row = 0;

                    // Idx starts at 1 and gains one for each row whose column 10 is "I". For
                    // example, if two rows are marked "I", Idx becomes 3 and the new row is
                    // inserted at index 3.
                    for (Row = 0; Row <= dataGridView1.Rows.Count - 1; Row++)
                    {
                        if (dataGridView1[10, Row].Value.ToString() == "I")
                        {
                            Idx = Idx + 1;
                        }

                    }
                    // Inserts a single row at position Idx. Rows already at or after Idx move down
                    // by one.
                    dataGridView1.Rows.Insert(Idx, 1);
                }


                else
                {
                    Idx = IntRow;
                }
                // Column 0 receives the row index, so each line's serial number equals its grid
                // position.
                dataGridView1[0, Idx].Value = Idx;
                dataGridView1[1, Idx].Value = alstCustomer.SelId;
                dataGridView1[2, Idx].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Idx].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Idx].Value = alstItem.SelId.ToString();
                dataGridView1[5, Idx].Value = alstItem.SelText.ToString();
                dataGridView1[7, Idx].Value = txtDesign.Text;
                dataGridView1[21, Idx].Value = txtItemRemarks.Text;
                dataGridView1[23, Idx].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, Idx].Value = "I";
                dataGridView1[26, Idx].Value = txtCut.Text.ToString();
                // Pcs is stored as a double in both column 28 and column 33. Column 29 keeps the
                // metres value as text.
                dataGridView1[28, Idx].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[29, Idx].Value = txtmtrs.Text.ToString();
                // This comparison is exact and does not use ToUpper. Only the text "PCS" writes
                // "P", and any other text writes "M".
                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, Idx].Value = "P";
                }
                else
                {
                    dataGridView1[31, Idx].Value = "M";
                }
                dataGridView1[33, Idx].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Idx].Value = double.Parse(txtRate.Text);



                double Pcs;
                double Value;
                double Rate;
                Pcs = Convert.ToDouble(txtPcs.Text);
                Rate = Convert.ToDouble(txtRate.Text);
                // The line value is pcs times rate in both unit modes, not metres times rate. For
                // example, 12 pcs at 45.5 gives 546.
                Value = Pcs * Rate;
                dataGridView1[35, Idx].Value = Value;

                // The current cell is moved to the last row first and then to row Idx. The written
                // row therefore ends up as the selected one.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, Idx];

                // txtP and txtTotal are read from columns 28 and 35 of the last grid row, not from
                // row Idx.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Flag and the caption are reset so the next Add inserts a new row.
                // Clear_GridTextBoxes then empties the entry boxes and sets IntRow back to -1.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Overwrites row IntRow with the entry boxes' values. It does not call
        /// Clear_GridTextBoxes, so IntRow and the boxes keep their values after saving.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {

                int Idx;
                Idx = IntRow;

                int Row;
                // The row count is captured before any change. No row is inserted here, so Row - 1
                // still points at the last row when txtP and txtTotal are read.
                Row = dataGridView1.Rows.Count;

                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtCut.Text == "")
                {
                    txtCut.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
                if (txtmtrs.Text == "")
                {
                    txtmtrs.Text = "0";
                }

                // This first check asks one combined question when pcs or rate is zero or less.
                // Answering No returns with Flag unchanged, so the form stays in edit mode.
                if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.00 || Convert.ToDouble(txtRate.Text.ToString()) <= 0.00)
                {
                    DialogResult dlgResult = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dlgResult != DialogResult.No)
                    { }
                    else
                        return;
                }
                // A second, unit-specific check follows, so the user can be asked twice. Answering
                // No here sets Flag to "N", so the next Add inserts a new row instead of editing.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (Convert.ToDouble(txtmtrs.Text.ToString()) <= 0.00 || Convert.ToDouble(txtRate.Text.ToString()) <= 0.00)
                    {
                        DialogResult dlgResult = MessageBox.Show("Do You want to allow Zero Value In Mtrs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgResult != DialogResult.No)
                        { }
                        else
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.00 || Convert.ToDouble(txtRate.Text.ToString()) <= 0.00)
                    {
                        DialogResult dlgResult = MessageBox.Show("Do You want to allow Zero Value in Pcs", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (dlgResult != DialogResult.No)
                        { }
                        else
                        {
                            Flag = "N";
                            return;
                        }
                    }
                }
                dataGridView1[0, Idx].Value = Idx;
                dataGridView1[1, Idx].Value = alstCustomer.SelId;
                dataGridView1[2, Idx].Value = alstItem.SelGroupId.ToString();
                dataGridView1[3, Idx].Value = alstItem.SelGroup.ToString();
                dataGridView1[4, Idx].Value = alstItem.SelId.ToString();
                dataGridView1[5, Idx].Value = alstItem.SelText.ToString();
                dataGridView1[7, Idx].Value = txtDesign.Text;
                dataGridView1[21, Idx].Value = txtItemRemarks.Text;
                dataGridView1[23, Idx].Value = txtTrnasBaleNo.Text;
                dataGridView1[10, Idx].Value = "I";
                dataGridView1[26, Idx].Value = txtCut.Text.ToString();
                // Column 28 receives pcs as text here, while SetAddItemNew stores it as a double.
                // Column 33 gets the parsed double in both methods.
                dataGridView1[28, Idx].Value = txtPcs.Text.ToString();
                dataGridView1[29, Idx].Value = txtmtrs.Text.ToString();


                if (cmbPCSMtrs.Text == "PCS")
                {
                    dataGridView1[31, Idx].Value = "P";
                }
                else
                {
                    dataGridView1[31, Idx].Value = "M";
                }
                dataGridView1[33, Idx].Value = double.Parse(txtPcs.Text.ToString());
                dataGridView1[34, Idx].Value = double.Parse(txtRate.Text);


                double Pcs;
                double Value;
                double Rate;
                Pcs = Convert.ToDouble(txtPcs.Text);
                Rate = Convert.ToDouble(txtRate.Text);
                // As in SetAddItemNew, the line value is pcs times rate, whatever the unit. For
                // example, 3 pcs at 200 gives 600.
                Value = Pcs * Rate;
                dataGridView1[35, Idx].Value = Value;

                // txtP and txtTotal come from the last row's columns 28 and 35, using the count
                // captured at the start.
                txtP.Text = dataGridView1[28, Row - 1].Value.ToString();

                txtTotal.Text = dataGridView1[35, Row - 1].Value.ToString();

                Flag = "N";
                btnAdd.Text = "&Add";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sends entry to the insert or edit path according to Flag. This happens only while
        /// SaveFlag is "New" or "Edit"; any other SaveFlag or Flag value does nothing.
        /// </summary>
        public void AddItem(long Id)
        {
            try
            {
                // The warning does not return, so execution continues. SetAddItemNew repeats the
                // blank-item check and stops there, but SetAddItemEdit does not check for a blank
                // item.
                if (alstItem.SelText == "") 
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Calls SetAddItemNew whatever the Flag is. SetAddItemNew itself reads Flag to decide
        /// between inserting a row and overwriting row IntRow.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Always Clear TextBoxes
        /// when Call this. Because Clear all textboxes
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // Setting IntRow to -1 ends edit mode for the duplicate scan in SetAddItemNew, so
                // no row is excluded from it.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();            
                // Cut is reset to a default instead of blank. INIRead is called with the company
                // INI path, section "SalesInvoiceNew", key "DefaultCut" and fallback "10".
                txtCut.Text = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DefaultCut", "10");
                
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtTrnasBaleNo.Text = "";
                // Focus goes to the item-group combo, ready for the next line. The unit combo and
                // the metres box are not cleared here.
                cmbGroup.Focus();
                txtDesign.Text = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes a grid line using a column layout that differs from the SetAddItem methods.
        /// Column 3 holds the item id, 7 pcs, 8 rate, 9 value and 10 remarks. The branches depend
        /// on SaveFlag and then on Flag.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int i;
                i = 0;
                Weldano.AmisysItem item;
                if (SaveFlag == "New")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")
                    {
                        int totrow;
                        int irow;

                        totrow = dataGridView1.Rows.Count;
                        i = 0;
                        // The duplicate check parses column 3 of every row as an int and compares
                        // it with the selected item id. A non-numeric or null cell throws, and the
                        // catch logs it.
                        for (i = 0; i < totrow; i++)
                        {
                            irow = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (irow == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.00)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        // i is the row count before Rows.Add, so it becomes the new row's index.
                        // With 22 rows, i is 22, the row is added and the grid holds 23. With 23
                        // rows, adding is refused.
                        i = dataGridView1.Rows.Count;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        dataGridView1.Rows.Add();
                        // The serial number in column 0 is the index plus one. The Flag "E"
                        // branches rely on this to find the row again.
                        dataGridView1[0, i].Value = i + 1;
                        item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, i].Value = alstItem.SelGroupId.ToString();
                        dataGridView1[2, i].Value = alstItem.SelGroup.ToString();
                        dataGridView1[3, i].Value = alstItem.SelId.ToString();
                        // Column 7 receives pcs as a double in this branch, while the edit
                        // branches below store it as text.
                        dataGridView1[7, i].Value = Convert.ToDouble(txtPcs.Text.ToString());
                        dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                        double Pcs;
                        double Value;
                        double Rate;
                        Pcs = Convert.ToDouble(txtPcs.Text);
                        Rate = Convert.ToDouble(txtRate.Text);
                        Value = Pcs * Rate;
                        // The value is pcs times rate. For example, 10 pcs at 15 gives 150.
                        dataGridView1[9, i].Value = Value;
                        dataGridView1[10, i].Value = txtRemarks.Text;
                       
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.00)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        // The row to edit is found from the current row's serial in column 0,
                        // minus one. For example, serial 5 gives row index 4.
                        // dataGridView1.CurrentRow must not be null.
                        i = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        i = i - 1;
                        // The same limit of 22 applies to the row index being edited.
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        dataGridView1[0, i].Value = i + 1;
                        dataGridView1[1, i].Value = alstItem.SelGroupId.ToString();
                        dataGridView1[2, i].Value = alstItem.SelGroup.ToString();
                        dataGridView1[3, i].Value = alstItem.SelId.ToString();
                        dataGridView1[4, i].Value = alstItem.SelText.ToString();
                        dataGridView1[7, i].Value = txtPcs.Text.ToString();
                        dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                        double Pcs;
                        double Value;
                        double Rate;
                        Pcs = Convert.ToDouble(txtPcs.Text);
                        Rate = Convert.ToDouble(txtRate.Text);
                        Value = Pcs * Rate;
                        dataGridView1[9, i].Value = Value;
                        dataGridView1[10, i].Value = txtRemarks.Text;
                        // After an edit, Flag returns to "N" so the next call adds a row.
                        Flag = "N";
                    }
                }
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int totrow;
                        int irow;

                        totrow = dataGridView1.Rows.Count;
                        i = 0;
                        for (i = 0; i < totrow; i++)
                        {
                            irow = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (irow == alstItem.SelId)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                        }
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.00)
                        {
                            MessageBox.Show("Pcs Must be greater then zero");
                            return;
                        }

                        i = dataGridView1.Rows.Count;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        // In Edit mode with Flag "N", a row is appended the same way as in New
                        // mode. This branch also writes the item name to column 4 and pcs as text
                        // to column 7.
                        dataGridView1.Rows.Add();
                        dataGridView1[0, i].Value = i + 1;
                        item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                        dataGridView1[1, i].Value = alstItem.SelGroupId.ToString();
                        dataGridView1[2, i].Value = alstItem.SelGroup.ToString();
                        dataGridView1[3, i].Value = alstItem.SelId.ToString();
                        dataGridView1[4, i].Value = alstItem.SelText.ToString();
                        dataGridView1[7, i].Value = txtPcs.Text.ToString();
                        dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                        double Pcs;
                        double Value;
                        double Rate;
                        Pcs = Convert.ToDouble(txtPcs.Text);
                        Rate = Convert.ToDouble(txtRate.Text);
                        Value = Pcs * Rate;
                        dataGridView1[9, i].Value = Value;
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0.00)
                        {
                            MessageBox.Show("Pcs. Must be greater then zero");
                            return;
                        }
                        i = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        i = i - 1;
                        if (i > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        dataGridView1[0, i].Value = i + 1;
                        item = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                        // In this branch the group comes from the selected entry of cmbGroup
                        // instead of the item picker. If nothing is selected, item is null, and
                        // the Value access throws and is logged.
                        dataGridView1[1, i].Value = item.Value.ToString();
                        dataGridView1[2, i].Value = item.Text.ToString();
                        // The item id and name are written as they are, without ToString, unlike
                        // the other branches.
                        dataGridView1[3, i].Value = alstItem.SelId;
                        dataGridView1[4, i].Value = alstItem.SelText;
                        dataGridView1[7, i].Value = txtPcs.Text.ToString();
                        dataGridView1[8, i].Value = Convert.ToDouble(txtRate.Text);
                        double Pcs;
                        double Value;
                        double Rate;
                        Pcs = Convert.ToDouble(txtPcs.Text);
                        Rate = Convert.ToDouble(txtRate.Text);
                        Value = Pcs * Rate;
                        dataGridView1[9, i].Value = Value;
                        dataGridView1[10, i].Value = txtRemarks.Text;
                        Flag = "N";
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// function passes 4 parameters Id , ItemId, GrpId, DesginId
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="ItemId"></param>
        /// <param name="GrpId"></param>
        /// <param name="DesginId"></param>
        public void Fill_Trandata(long Id, int ItemId, int GrpId, int DesginId)
        {
            try
            {

                // Loads the current grid row back into the entry boxes. In "New" mode only pcs,
                // rate and item remarks are copied from columns 28, 34 and 21 of the current row.
                if (SaveFlag == "New")
                {
                    ABM6_Challan.Defination.Challan cData = new ABM6_Challan.Defination.Challan();
                    ABM6_Challan.ChallanTransaction cTrnData = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item iData = new ABM6_Item.Item();

                    string str = alstItem.SelText;
                    string Grp = cmbGroup.Text;
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtItemRemarks.Text = dataGridView1[21, dataGridView1.CurrentRow.Index].Value.ToString();
                }
                else
                {
                    // In any other SaveFlag mode, the item is read by ItemId and put into the item
                    // picker. The group name shown in cmbGroup is read with Id, the first
                    // parameter.
                    ABM6_Challan.Defination.PChallan cData = new ABM6_Challan.Defination.PChallan();
                    ABM6_Challan.ChallanTransaction cTrnData = new ABM6_Challan.ChallanTransaction();
                    ABM6_Item.Item iData = new ABM6_Item.Item();
                    iData = Program.ObjItemDL.ReadItem((long)(ItemId));
                    alstItem.SelText = iData.Name__IM_ItemName;
                    alstItem.SelId = Convert.ToInt32(iData.Id__IM_ItemId);
                    ABM6_Item.ItemGroup iGrp = new ABM6_Item.ItemGroup();
                    iGrp = Program.ObjItemDL.ReadGrpItem(Id);
                    cmbGroup.Text = iGrp.Name__IM_ItemName.ToString();
                    // dataGridView1.CurrentRow must not be null. If it is, the Index access throws
                    // and the catch logs it.
                    txtPcs.Text = dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString();
                    txtRate.Text = dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Function Fills Controlls for Invoice
        /// from the given challans and fills the item grid
        /// </summary>
        /// <param name="ObjChallan"></param>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            // ObjChallan must not be null. Count is read before the try, so a null list throws to
            // the caller instead of reaching the logging catch.
            int cnt = ObjChallan.Count;
            string str = "";
            try
            {
                // All header fields are taken from the first challan. An empty list makes
                // ObjChallan[0] throw, and the catch logs it.
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
                // Every challan number is joined with commas, and the trailing comma is trimmed
                // afterwards. For example, challans 101 and 102 produce "101,102," and then
                // "101,102".
                for (int i = 0; i < cnt; i++)
                {
                    str = str + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";

                }
                txtChallanNo.Text = str.TrimEnd(',');
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                alstTrasport.SelText = ObjChallan[0].TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjChallan[0].DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The whole list is passed to Fill_TransactionINvoice before the totals are read.
                // The grid must hold at least one row after that call for Row - 1 to be valid.
                Fill_TransactionINvoice(ObjChallan);
                int Row;
                Row = dataGridView1.Rows.Count;
                // As in the SetAddItem methods, txtP and txtTotal are copied from columns 28 and
                // 35 of the grid's last row.
                txtP.Text = dataGridView1[28,Row-1 ].Value.ToString();
                txtTotal.Text = dataGridView1[35,Row-1 ].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + (System.Reflection.MethodBase.GetCurrentMethod().Name) + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
