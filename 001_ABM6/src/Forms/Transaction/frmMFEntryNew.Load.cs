/*
 * Builds and fills the grids and entry controls of this form, and adds pending entries picked in a
 * dialog to the item grid. AddColumns must run first: it builds dataGridView1 with a hidden row 0,
 * so item rows start at index 1 and their row index doubles as their serial number. Fillgv loads
 * saved rows into that grid. btnAdd_Click gathers the ids already in the grid and hands them to
 * frmLRPending, then passes what the user picks to SetAddItemNew, which inserts or overwrites
 * rows, recalculates and refreshes cmbLR. Column 10 holding "I" marks an item row, and the other
 * methods count and collect rows by that mark.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using LorraTor;
using ObbeNix;
using ABM6_Account;
using ABM6_Challan.Defination;
using ABM6_Challan.DataLayer;
using ABM6_Challan;
using System.Reflection;
using ABM6_Reports;

namespace ABM_6.Forms.Transaction
{
    public partial class frmMFEntryNew : Form
    {
        /// <summary>
        /// Loads the saved item rows for the record Id into dataGridView1. It inserts them just
        /// below the hidden row 0 and does not clear the grid first, so it expects a grid freshly
        /// built by AddColumns.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                // The new list is replaced at once by the data-layer result, and its Count drives
                // the loop below.
                List<ABM6_Challan.PChallanTransaction> ltr = new List<ABM6_Challan.PChallanTransaction>();
                ltr = ObjChallanPDL.Read_TransactionNew_LR(Id);
                // Keeps grid-change handling off during the bulk writes; this method never sets it
                // back to true.
                blnGridChanged = false;
                for (int i = 0; i < ltr.Count; i++)
                {
                    // Inserts one row at i + 1 because row 0 is the hidden row from AddColumns;
                    // with two records, rows 1 and 2 are created and get serials 1 and 2 in column
                    // 0.
                    this.dataGridView1.Rows.Insert(i + 1, 1);
                    this.dataGridView1[0, i + 1].Value = i + 1;
                    this.dataGridView1[1, i + 1].Value = Id;
                    // Column 2 holds the id that btnAdd_Click collects and that
                    // fill_comboSelectedLR uses as the combo item's value.
                    this.dataGridView1[2, i + 1].Value = ltr[i].ChallanId__IT_ChallanId;
                    this.dataGridView1[3, i + 1].Value = ltr[i].Godown__IT_Godown;
                    dataGridView1[4, i + 1].Value = ltr[i].OrderId__IT_OrderId.ToString();
                    dataGridView1[5, i + 1].Value = ltr[i].MfgDate__IT_MfgDate.ToString();
                    dataGridView1[6, i + 1].Value = ltr[i].UnitId__IT_UnitId.ToString();
                    dataGridView1[7, i + 1].Value = ltr[i].Unit.ToString();

                    dataGridView1[8, i + 1].Value = ltr[i].Extra3__IT_Extra3;//From Station_DevloperRow
                    dataGridView1[9, i + 1].Value = ltr[i].Extra4__IT_Extra4;//To Station_DevloperRow
                    // Marks the row as an item row; SetAddItemNew, fill_comboSelectedLR and
                    // btnAdd_Click find rows only by this "I".
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[30, i + 1].Value = ltr[i].Extra1__IT_Extra1.ToString();
                    dataGridView1[31, i + 1].Value = ltr[i].RateType__IT_RateType.ToString();
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ltr[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ltr[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ltr[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = ltr[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, i + 1].Value = ltr[i].Rate__IT_Rate.ToString();
                    // Column 35 takes SubTotal here, while SetAddItemNew puts Total1 into the same
                    // column for newly added rows.
                    dataGridView1[35, i + 1].Value = ltr[i].SubTotal__IT_SubTotal.ToString();//item Amount
                    dataGridView1[36, i + 1].Value = ltr[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[11, i + 1].Value = ltr[i].HSNCode;
                    dataGridView1[12, i + 1].Value = ltr[i].HSNId__IT_HSNId;
                    // Columns 37 to 46 take the ten size fields in order from XS to 6XL.
                    dataGridView1[37, i + 1].Value = ltr[i].XS__IT_XS.ToString();
                    dataGridView1[38, i + 1].Value = ltr[i].S__IT_S.ToString();
                    dataGridView1[39, i + 1].Value = ltr[i].M__IT_M.ToString();
                    dataGridView1[40, i + 1].Value = ltr[i].L__IT_L.ToString();
                    dataGridView1[41, i + 1].Value = ltr[i].XL__IT_XL.ToString();
                    dataGridView1[42, i + 1].Value = ltr[i].TwoXL__IT_2XL.ToString();
                    dataGridView1[43, i + 1].Value = ltr[i].ThreeXL__IT_3XL.ToString();
                    dataGridView1[44, i + 1].Value = ltr[i].FourXL__IT_4XL.ToString();
                    dataGridView1[45, i + 1].Value = ltr[i].FiveXL__IT_5XL.ToString();
                    dataGridView1[46, i + 1].Value = ltr[i].SixXL__IT_6XL.ToString();
                    #region ItemDetail
                    dataGridView1[51, i + 1].Value = ltr[i].PTR__IT_PTR.ToString();
                    dataGridView1[52, i + 1].Value = ltr[i].PTS__IT_PTS.ToString();
                    dataGridView1[53, i + 1].Value = ltr[i].Cut__IT_Cut.ToString();
                    dataGridView1[54, i + 1].Value = ltr[i].MRP__IT_MRP.ToString();
                    #endregion
                }
            }
            catch (Exception ex)
            {
                // Every method in this form reports errors the same way: form name, method name,
                // exception message and source go into one string, which is shown to the user and
                // then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads dataGridView2 from the stored entries for Id. Unlike Fillgv it clears the rows
        /// first and writes from index 0, because this grid has no hidden leading row.
        /// </summary>
        public void Fillgv_LRHamali(Int64 Id)
        {
            try
            {
                List<ABM6_Challan.PChallanTransaction1> ltr = new List<ABM6_Challan.PChallanTransaction1>();
                ltr = ObjChallanPDL.Read_TransactionNew_HamaliLR(Id);
                dataGridView2.Rows.Clear();
                blnGridChanged = false;
                for (int i = 0; i < ltr.Count; i++)
                {
                    // Adds the row before writing to it, so index i always exists when the cells
                    // are set.
                    this.dataGridView2.Rows.Add();
                    this.dataGridView2[0, i].Value = i + 1;
                    this.dataGridView2[1, i].Value = Id;
                    dataGridView2[5, i].Value = ltr[i].BillNo__IT_BillNo;
                    dataGridView2[4, i].Value = ltr[i].ChallanId__IT_ChallanId;
                    dataGridView2[11, i].Value = ltr[i].Amount__IT_Amount;
                    dataGridView2[12, i].Value = ltr[i].Amount1__IT_Amount1;
                    dataGridView2[13, i].Value = ltr[i].Amount2__IT_Amount2;
                    dataGridView2[15, i].Value = ltr[i].Remarks__IT_Remarks;
                    dataGridView2[14, i].Value = ltr[i].Remarks1__IT_Remarks1;
                    // Uses the same "I" marker in column 10 as the item grid.
                    dataGridView2[10, i].Value = "I";
                    // Moves the current cell to column 5 of each new row, so focus ends on the
                    // last loaded row.
                    this.dataGridView2.CurrentCell = dataGridView2[5, i];
                }
                // Colors the bottom row the way AddColumns does. If the grid has no rows, the
                // index -1 throws and the catch block reports it.
                dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Filters keystrokes for a numeric text box. Setting Handled to true drops the character.
        /// Digits (codes 48 to 57) and backspace (8) are always allowed, and the decimal point (46)
        /// is allowed only while the text has none.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once a '.' is present, a second point is refused: with "12.5" a typed '.' is
                // dropped, while with "12" it is accepted.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)//numeric keys
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)//numeric keys
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets the print-preview check box from the company INI file, using section MFEntryNew and
        /// key PrintPreview.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Set CheckBox ..
                string temp = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "MFEntryNew", "PrintPreview", "T");
                // The read defaults to "T" when the key is missing, so the box is checked. Any
                // value other than "T" or "F" leaves the box as it was.
                if (temp == "T")
                    chkPrintPreview.Checked = true;
                else if (temp == "F")
                    chkPrintPreview.Checked = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void fill_comboRateList()
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Form load only writes start and end log lines around applying the theme; the grids and
        /// combos are filled by the public methods.
        /// </summary>
        private void frmMFEntryNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this); // Theme
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the customer list before it opens: its screen position relative to the gbWork
        /// group box, its company object and the account groups it may show.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                // The list's position is an offset of 125 and 90 from gbWork's location, so it
                // follows the group box if the group box moves.
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                // The group filter is the customer and supplier group numbers joined by a comma;
                // with 12 and 15 it becomes "12,15".
                string GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpSupplier.ToString();
                alstcustomerNew.GrpNo = GrpNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Handles a new customer selection: it stores the id in the shared global, enables Save,
        /// and for a positive id copies that account's GST state code and PAN into the form.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                // Save is enabled even when SelId is zero or negative; only the lookup below
                // depends on a positive id.
                btnSave.Enabled = true;
                if (alstcustomerNew.SelId > 0)
                {

                    System.Data.DataTable dt = new System.Data.DataTable();
                    // Reads the account into dt with the "I" argument. Only the first returned row
                    // is used, and when nothing comes back the two text boxes keep their earlier
                    // values.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(Convert.ToInt64(alstcustomerNew.SelId), ref dt, "I");
                    if (dt.Rows.Count > 0)
                    {
                        string temp = txtGStateCode.Text.ToString();
                        {
                            txtGStateCode.Text = dt.Rows[0]["AD_GStateCode"].ToString();
                            txtPanNo.Text = dt.Rows[0]["AD_PanNo"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads the unit combo from the unit master. Each item carries the unit text and its id,
        /// and the first unit is selected.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> lstum = new List<UnitMaster>();
                lstum = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();

                // With no units the combo stays empty and its text is not reset.
                if (lstum.Count > 0)
                {
                    for (int i = 0; i < lstum.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(lstum[i].Unit__UM_Unit.ToString(), lstum[i].UnitID__UM_Id));
                    }
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_ShowList()
        {
            try
            {


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads the item-group combo with "--ALL--" (id 0) first, then every group, and selects
        /// the group held in Program.oGlobal.ItemGroup.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstg = new List<ItemGroup>();
                lstg = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();

                // Because "--ALL--" sits at index 0, group i is at index i + 1. If ItemGroup is 7
                // and matches lstg[2], the text is set from Items[3].
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lstg.Count > 0)
                {
                    for (int i = 0; i < lstg.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstg[i].Name__IM_ItemName.ToString(), lstg[i].Id__IM_ItemId));
                        if (lstg[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    // A global group of 0 selects "--ALL--". A nonzero group with no match leaves
                    // the text unchanged, and an empty group list skips selection entirely.
                    if (Program.oGlobal.ItemGroup == 0)
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    else
                    {
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Rebuilds all three grids from their named layouts and must run before Fillgv,
        /// Fillgv_LRHamali or SetAddItemNew write rows.
        /// </summary>
        public void AddColumns()
        {
            try
            {

                // Grid-change handling stays off while columns and rows are rebuilt, and is turned
                // back on once dataGridView1 is ready.
                blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // The layout call creates the rows as well as the columns, because the next lines
                // index rows directly.
                AmiGridView.SetGridViewInvoice_GST("MFEntryNew", ref dataGridView1);
                // Hides row 0. This is why item rows start at index 1 in Fillgv and SetAddItemNew,
                // and why their row index equals their visible serial number.
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell c = new DataGridViewCheckBoxCell();
                // Replaces column 0 of the second-to-last row with a check-box cell and ticks it.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = c;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;

                this.dataGridView2.Columns.Clear();
                this.dataGridView2.Rows.Clear();
                dataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Builds the second grid from the "MFEntryHamaliNew" layout and colors its bottom
                // row with the last-row colors, as Fillgv_LRHamali does after reloading.
                AmiGridView.SetGridViewList("MFEntryHamaliNew", ref dataGridView2, "F");
                dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                dataGridView3.Columns.Clear();
                dataGridView3.Rows.Clear();
                dataGridView3.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // The third grid uses cell selection so single charge cells can be edited.
                AmiGridView.SetGridViewList("LREntryChargesNew", ref dataGridView3, "N");

                dataGridView3.AllowUserToDeleteRows = false;
                dataGridView3.AutoGenerateColumns = false;
                dataGridView3.AllowUserToAddRows = false;

                // With user add and delete turned off, inserting 10 rows at index 0 gives the
                // charge grid a fixed number of rows.
                dataGridView3.Rows.Insert(0, 10);
                // Turns sorting off for every column so the fixed row order cannot be changed by
                // clicking a header.
                for (int i = 0; i < dataGridView3.Columns.Count; i++)
                {
                    dataGridView3.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                Fill_Charges();

                blnShowControl = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds the entries picked in frmLRPending to dataGridView1. Ids is passed to the data
        /// layer as it arrives from the dialog, and only the first ItemDetail line of each returned
        /// entry is used.
        /// </summary>
        public void SetAddItemNew(string Ids)
        {
            try
            {
                ChallanDL ObjChallanPDLdl = new ChallanDL(Program.MyCmp2, Program.oGlobal);
                List<ABM6_Challan.Defination.Challan> ltc = new List<ABM6_Challan.Defination.Challan>();
                ltc = ObjChallanPDLdl.Read_TransactionNew_LR_ForMF(Ids.ToString(), 0);
                // Only k is initialised to 1; j is set by the loop. Starting at 1 accounts for the
                // hidden row 0.
                int j, k = 1;
                blnGridChanged = false;
                // Flag "N" means append. Every row marked "I" moves the insert point down one, so
                // with the hidden row and two item rows, k becomes 3 and the new rows are inserted
                // from index 3.
                if (Flag == "N")
                {
                    for (j = 0; j <= dataGridView1.Rows.Count - 1; j++)
                    {
                        if (dataGridView1[10, j].Value.ToString() == "I")
                            k++;
                    }
                    dataGridView1.Rows.Insert(k, ltc.Count);
                }
                else
                {
                    // In any other mode nothing is inserted and the rows are overwritten in place
                    // starting at IntRow; Clear_GridTextBoxes sets IntRow to -1.
                    k = IntRow;
                }
                for (int i = 0; i < ltc.Count; i++)
                {
                    ABM6_Challan.ChallanTransaction ltr = new ABM6_Challan.ChallanTransaction();
                    ltr = ltc[i].ItemDetail[0];

                    // Column 0 gets k, which matches the visible serial because of the hidden row
                    // 0.
                    dataGridView1[0, k].Value = k;
                    dataGridView1[2, k].Value = ltr.Id__IT_Id;//ChallanId
                    dataGridView1[4, k].Value = ltc[i].OrderId__IM_OrderId;
                    dataGridView1[3, k].Value = ltc[i].InvoiceNumber__IM_InvoiceNo;
                    dataGridView1[5, k].Value = ltc[i].Date__IM_Date;
                    dataGridView1[8, k].Value = ltc[i].From__IM_From;
                    dataGridView1[9, k].Value = ltc[i].To__IM_To;
                    // The station text boxes are filled only while empty, so the first entry sets
                    // them and later entries do not change them.
                    if (txtFromStation.Text == "")
                        txtFromStation.Text = ltc[i].From__IM_From;
                    if (txtToStation.Text == "")
                        txtToStation.Text = ltc[i].To__IM_To;
                    dataGridView1[6, k].Value = ltr.UnitId__IT_UnitId.ToString();
                    dataGridView1[7, k].Value = ltr.Unit.ToString();
                    // Column 36 gets the remarks text here and is then overwritten with Desc3
                    // further down.
                    dataGridView1[36, k].Value = txtItemRemarks.Text;
                    dataGridView1[10, k].Value = "I";
                    dataGridView1[28, k].Value = Convert.ToDouble(ltr.Pcs__IT_Pcs.ToString());
                    dataGridView1[29, k].Value = Convert.ToDouble(ltr.Mtrs__IT_Mtrs.ToString());
                    dataGridView1[30, k].Value = ltr.Extra1__IT_Extra1.ToString();
                    dataGridView1[31, k].Value = ltr.RateType__IT_RateType.ToString();
                    dataGridView1[34, k].Value = ltr.Rate__IT_Rate.ToString();
                    dataGridView1[35, k].Value = ltr.Total1__IT_Total1.ToString();//item Amount
                    dataGridView1[36, k].Value = ltr.Desc3__IT_Desc3.ToString();
                    // Every row added in this call gets the same HSN taken from the current
                    // selection in alstHSNCode.
                    dataGridView1[11, k].Value = alstHSNCode.SelText;
                    dataGridView1[12, k].Value = alstHSNCode.SelId;
                    // Columns 37 to 46 take charges Chrg2 to Chrg5 and Chrg7 to Chrg12; Chrg6 is
                    // not copied.
                    dataGridView1[37, k].Value = ltc[i].Chrg2Amt__IM_Chrg2Amt;// ChrgXS
                    dataGridView1[38, k].Value = ltc[i].Chrg3Amt__IM_Chrg3Amt;// ChrgS
                    dataGridView1[39, k].Value = ltc[i].Chrg4Amt__IM_Chrg4Amt;
                    dataGridView1[40, k].Value = ltc[i].Chrg5Amt__IM_Chrg5Amt;
                    dataGridView1[41, k].Value = ltc[i].Chrg7Amt__IM_Chrg7Amt;// ChrgXL
                    dataGridView1[42, k].Value = ltc[i].Chrg8Amt__IM_Chrg8Amt;// Charg2XL
                    dataGridView1[43, k].Value = ltc[i].Chrg9Amt__IM_Chrg9Amt;
                    dataGridView1[44, k].Value = ltc[i].Chrg10Amt__IM_Chrg10Amt;
                    dataGridView1[45, k].Value = ltc[i].Chrg11Amt__IM_Chrg11Amt;
                    dataGridView1[46, k].Value = ltc[i].Chrg12Amt__IM_Chrg12Amt;
                    k++;
                }
                // After the loop k points at the row just past the last one written, and that row
                // becomes the current cell.
                dataGridView1.CurrentCell = dataGridView1[0, k];
                blnGridChanged = true;
                // Turns change handling back on, then recalculates the grid totals so the new rows
                // are counted.
                AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
                // Resets the mode to append and the button caption back to "&Add", where the
                // ampersand gives it the Alt+A shortcut.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
                // Rebuilds cmbLR so it includes the rows just added.
                fill_comboSelectedLR();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds cmbLR with one item per row marked "I", showing column 3 and carrying column 2
        /// converted to Int64 as its id.
        /// </summary>
        public void fill_comboSelectedLR()
        {
            try
            {
                cmbLR.Items.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        cmbLR.Items.Add(new AmisysItem(dataGridView1[3, i].Value.ToString(), Convert.ToInt64(dataGridView1[2, i].Value.ToString()), "", 0));
                    }
                }
                // Selects the first entry. With no item rows, Items[0] throws and the catch block
                // reports it.
                cmbLR.Text = cmbLR.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the pending-entry picker and adds whatever the user selects.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                frmLRPending f = new frmLRPending();
                // The shared list is cleared and refilled with the column 2 value of every item
                // row. The dialog gets this same list object, so it can see which entries are
                // already in the grid.
                TemplstInvoiceTran.Clear();
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Checks for null and empty first, so rows with no marker, such as layout
                    // rows, are skipped without throwing.
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() != "")
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            TemplstInvoiceTran.Add(dataGridView1[2, i].Value.ToString());
                        }
                    }
                }
                f.TemplstInvoiceTran = TemplstInvoiceTran;
                f.CustId = 0;
                f.CustName = "";
                // When editing a saved record, its id is passed to the dialog as well.
                if (SaveFlag == "Edit")
                {
                    f.EditOrderId = ObjInvoice.Id__IM_Id;
                }
                // ShowDialog blocks until the picker closes. An empty SelectedOrderIds means
                // nothing was chosen, and the grid is left untouched.
                f.ShowDialog();
                if (f.SelectedOrderIds.Length > 0)
                {
                    SelectedOrderIds = f.SelectedOrderIds;
                    SetAddItemNew(SelectedOrderIds);
                }
                // The dialog is disposed only after its selection has been read.
                f.Dispose();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the item-entry controls after each add. IntRow is set to -1, the discount box is
        /// refilled from Discount, and the HSN selection is cleared.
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
                txtMtrs.Text = "";
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                // The weight-type and rate-basis combos are rebuilt from fixed lists each time,
                // selecting "KG" and "Fixed" as the first items.
                cmbWeightType.Items.Clear();
                cmbWeightType.Items.Add("KG");
                cmbWeightType.Items.Add("MT");
                cmbWeightType.Text = cmbWeightType.Items[0].ToString();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("Fixed");
                cmbPCSMtrs.Items.Add("Rate * Weight");
                cmbPCSMtrs.Items.Add("Rate * Packgaes");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();

                // Reloads the units last, which also re-selects the first unit.
                Fill_ComboUnit();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
