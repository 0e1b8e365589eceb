/*
 * Loads, edits and validates the three grids of an LR entry form: item rows in dataGridView1, bill
 * rows in dataGridView2 and charge rows in dataGridView3. AddColumns builds the grid layouts,
 * inserts the fixed charge rows and calls Fill_Charges to fill them, while Fillgv and Fillgv_Bill
 * load saved item and bill records for a given id. SetAddItemNew checks the item input fields and
 * then either inserts a new item row or overwrites the row held in IntRow, chosen by Flag, and
 * finishes by calling Clear_GridTextBoxes to reset the inputs. The blnGridChanged flag is set
 * false while rows are written programmatically. Every method catches its own exceptions, shows
 * the message and writes it to the exception log, so no error reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ObbeNix;
using ABM6_Challan;
using ClassLibrary1;
using System.Linq;
using ABM6_Item;
namespace ABM_6.Forms.Transaction
{
    public partial class frmLREntryNew : Form
    {
        /// <summary>
        /// Loads the saved item rows for the given id into dataGridView1. Each record goes into a
        /// newly inserted row at index i + 1, below the hidden row 0 set up by AddColumns, so three
        /// records land in rows 1, 2 and 3 with serials 1, 2 and 3. Column 10 is stamped "I", which
        /// SetAddItemNew uses both to count item rows and to find duplicate items. blnGridChanged
        /// is set false here and left false.
        /// </summary>
        public void Fillgv(long Id)
        {
            try
            {
                List<ChallanTransaction> lstItem = new List<ChallanTransaction>();
                lstItem = ObjChallanDL.Read_TransactionNew_LR(Id.ToString());
                blnGridChanged = false;
                for (int i = 0; i < lstItem.Count; i++)
                {
                    this.dataGridView1.Rows.Insert((i + 1), 1);
                    this.dataGridView1[0, (i + 1)].Value = (i + 1);
                    this.dataGridView1[1, (i + 1)].Value = Id;
                    this.dataGridView1[2, (i + 1)].Value = lstItem[i].GroupNo;
                    this.dataGridView1[3, (i + 1)].Value = lstItem[i].GrpName;
                    this.dataGridView1[4, (i + 1)].Value = lstItem[i].ItemId__IT_ItemId.ToString();
                    this.dataGridView1[5, (i + 1)].Value = lstItem[i].ItemName.ToString();
                    this.dataGridView1[6, (i + 1)].Value = lstItem[i].UnitId__IT_UnitId.ToString();
                    this.dataGridView1[7, (i + 1)].Value = lstItem[i].Unit.ToString();
                    this.dataGridView1[10, (i + 1)].Value = "I";
                    this.dataGridView1[30, (i + 1)].Value = lstItem[i].Extra1__IT_Extra1.ToString();
                    this.dataGridView1[31, (i + 1)].Value = lstItem[i].RateType__IT_RateType.ToString();

                    this.dataGridView1[33, (i + 1)].Value = Convert.ToDouble(lstItem[i].InvQty__IT_InvQty.ToString());

                    this.dataGridView1[28, (i + 1)].Value = Convert.ToDouble(lstItem[i].Pcs__IT_Pcs.ToString());
                    this.dataGridView1[29, (i + 1)].Value = Convert.ToDouble(lstItem[i].Mtrs__IT_Mtrs.ToString());
                    this.dataGridView1[32, (i + 1)].Value = lstItem[i].StockQty__IT_StockQty.ToString();
                    this.dataGridView1[34, (i + 1)].Value = lstItem[i].Rate__IT_Rate.ToString();
                    this.dataGridView1[35, (i + 1)].Value = lstItem[i].SubTotal__IT_SubTotal.ToString();
                    this.dataGridView1[36, (i + 1)].Value = lstItem[i].Desc3__IT_Desc3.ToString();
                }
            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is shown in a message box and then written to the exception log,
                // so a failure ends the method without rethrowing.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the bill rows for the given id into dataGridView2. Rows are appended with Rows.Add
        /// but written by index i from 0, so the i-th record lands in row i only when the grid held
        /// no data rows before the call. Columns 5 to 7 take the bill number, date and amount, and
        /// columns 11 to 13 take the e-way bill fields.
        /// </summary>
        public void Fillgv_Bill(long Id)
        {
            try
            {
                List<ChallanTransaction1> lstItem = new List<ChallanTransaction1>();
                lstItem = ObjChallanDL.Read_TransactionNew_LRBillNo(Id);
                blnGridChanged = false;
                for (int i = 0; i < lstItem.Count; i++)
                {
                    this.dataGridView2.Rows.Add();
                    this.dataGridView2[0, i].Value = (i + 1);

                    this.dataGridView2[1, i].Value = Id;
                    this.dataGridView2[5, i].Value = lstItem[i].BillNo__IT_BillNo;
                    this.dataGridView2[6, i].Value = lstItem[i].BillDate__IT_BillDate;
                    this.dataGridView2[7, i].Value = lstItem[i].Amount__IT_Amount;
                    this.dataGridView2[11, i].Value = lstItem[i].EwayBillNo__IT_EwayBillNo;
                    this.dataGridView2[12, i].Value = lstItem[i].EwayBillDate__IT_EwayBillDate;
                    this.dataGridView2[13, i].Value = lstItem[i].EwayBillValidateDate__IT_EwayBillValidateDate;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Filters key presses for a numeric text box by setting e.Handled, which rejects the key.
        /// Digits and backspace (char 8) are always accepted, and '.' (char 46) is accepted only
        /// while the text has no '.' yet. For example, with "12.5" in the box a second '.' is
        /// rejected, and a letter or '-' is rejected in every case.
        /// </summary>
        public void KeyPressValidation(ref System.Windows.Forms.TextBox t, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && (e.KeyChar != (char)46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // Reads the PrintPreview key from the LREntryNew section of the company INI file,
                // defaulting to "T" when the key is absent. Only "T" and "F" change the checkbox;
                // any other value leaves it as it was.
                string str = INIAccess.INIRead(Program.oGlobal.CompanyIni, "LREntryNew", "PrintPreview", "T");
                if (str == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (str == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmLREntryNew_Load(object sender, EventArgs e)
        {
            try
            {
                // The start message goes to the form log and the end message to the general log. A
                // failure in ApplyTheme skips the end message and goes to the catch block.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
               
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the first six charge rows of dataGridView3 in a fixed order: row 0 LR, 1 Hamali, 2
        /// Detention, 3 Other, 4 ODA and 5 Delivery charges. Column 4 gets the setting value held
        /// in Program.oGlobal, and column 5 gets what ReadAllForSetting returns for that value. The
        /// grid must already have at least six rows; AddColumns inserts ten rows before it calls
        /// this method.
        /// </summary>
        public void Fill_Charges()
        {
            try
            {
                this.dataGridView3[4, 1].Value = Program.oGlobal.HamaliCharges;
                this.dataGridView3[5, 1].Value = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.HamaliCharges);
                this.dataGridView3[4, 2].Value = Program.oGlobal.DetentionCharges;
                this.dataGridView3[5, 2].Value = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.DetentionCharges);
                this.dataGridView3[4, 3].Value = Program.oGlobal.OtherCharges;
                this.dataGridView3[5, 3].Value = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.OtherCharges);
                this.dataGridView3[4, 0].Value = Program.oGlobal.LRCharges;
                this.dataGridView3[5, 0].Value = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.LRCharges);
                this.dataGridView3[4, 4].Value = Program.oGlobal.ODACharges;
                this.dataGridView3[5, 4].Value = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.ODACharges);
                this.dataGridView3[4, 5].Value = Program.oGlobal.DeliveryCharges;
                this.dataGridView3[5, 5].Value = Program.ObjAccountDL.ReadAllForSetting(Program.oGlobal.DeliveryCharges);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prepares the customer list before it opens: it is placed 125 pixels right of and 90
        /// pixels below the gbWork group box, and it is limited to two account groups. For example,
        /// with GrpCustomer 5 and GrpSupplier 7, GrpNo becomes "5,7".
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                String str = Program.oGlobal.GrpCustomer.ToString()+ "," + Program.oGlobal.GrpSupplier.ToString();
                alstcustomerNew.GrpNo = str;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the selected customer id in the shared global and enables Save on every
        /// selection, including an id of 0. Only a positive id triggers the account lookup.
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedCustomerId = alstcustomerNew.SelId;
                btnSave.Enabled = true;
  
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dtCAcc = new DataTable();
                    // The account row is read with the "I" argument. Its AD_PODCharges value from
                    // the first row goes into column 7 of charge row 0; when no row comes back,
                    // that cell keeps its earlier value.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId, ref dtCAcc, "I");
                    if (dtCAcc.Rows.Count > 0)
                    {
                        this.dataGridView3[7, 0].Value = dtCAcc.Rows[0]["AD_PODCharges"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the unit combo from all unit masters, each item holding the unit text and its
        /// id. The id is what SetAddItemNew later reads from SelectedItem for column 6.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> lstUnitMaster = new List<UnitMaster>();
                lstUnitMaster = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (lstUnitMaster.Count > 0)
                {

                    for (int i = 0; i < lstUnitMaster.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(lstUnitMaster[i].Unit__UM_Unit.ToString(), lstUnitMaster[i].UnitID__UM_Id));
                    }
                    // Setting Text to the first item's text selects that item. With an empty unit
                    // list the combo stays empty and nothing is selected.
                    cmbUnit.Text = cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the item group combo with "--ALL--" (value 0) at index 0, so the group at list
        /// index i sits at combo index i + 1. For example, if the group at list index 2 matches
        /// Program.oGlobal.ItemGroup, combo index 3 is selected.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstItemGrp = new List<ItemGroup>();
                lstItemGrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (lstItemGrp.Count > 0)
                {
                    for (int i = 0; i < lstItemGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstItemGrp[i].Name__IM_ItemName.ToString(), lstItemGrp[i].Id__IM_ItemId));

                        if (lstItemGrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }

                    }
                    // A stored group of 0 selects "--ALL--". A nonzero group that matches no
                    // record sets no text at all. With an empty group list neither branch runs, so
                    // no text is set even though "--ALL--" was added.
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds all three grids and must run before rows are loaded or added, because Fillgv,
        /// SetAddItemNew and Fill_Charges all write to fixed row and column positions that this
        /// layout creates. blnShowControl is set true only when every step succeeds.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                this.dataGridView1.AllowUserToAddRows = false;
                // The item grid layout comes from the "LREntryNew" setting. Row 0 is hidden, which
                // is why item rows are written from index 1. The cell in column 0 of the
                // second-to-last row is swapped for a checked checkbox cell.
                AmiGridView.SetGridViewInvoice_GST("LREntryNew", ref dataGridView1);

                this.dataGridView1.Rows[0].Visible = false;

                DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 2].Cells[0] = chk;
                this.dataGridView1[0, this.dataGridView1.Rows.Count - 2].Value = true;

                blnGridChanged = true;

                this.dataGridView2.Columns.Clear();
                this.dataGridView2.Rows.Clear();
                this.dataGridView2.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // The bill grid layout comes from "LREntryBillNew", and its last row takes the
                // program's last-row colours.
                AmiGridView.SetGridViewList("LREntryBillNew", ref dataGridView2, "F");
                this.dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView2.Rows[dataGridView2.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                this.dataGridView3.Columns.Clear();
                this.dataGridView3.Rows.Clear();
                this.dataGridView3.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // The charges grid gets ten blank rows inserted at index 0, and every column is
                // made unsortable. This keeps the rows in the fixed positions that Fill_Charges
                // and alstcustomerNew_SelIndexChanged address by index.
                AmiGridView.SetGridViewList("LREntryChargesNew", ref dataGridView3, "N");
                this.dataGridView3.AllowUserToDeleteRows = false;
                this.dataGridView3.AutoGenerateColumns = false;
                this.dataGridView3.AllowUserToAddRows = false;
                this.dataGridView3.Rows.Insert(0, 10);
                for (int i = 0; i < this.dataGridView3.Columns.Count; i++)
                {
                    this.dataGridView3.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }

                Fill_Charges();

                blnShowControl = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        


        /// <summary>
        /// Validates the item input fields and writes one item row into dataGridView1. When Flag is
        /// "N" a new row is inserted; otherwise the row in IntRow is overwritten. Each early return
        /// leaves Flag, IntRow and the input fields unchanged, so the user can correct the input
        /// and press Add again.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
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
                if (txtMtrs.Text.ToString() == "")
                {
                    txtMtrs.Text = "0";
                }

                // The rate type text is upper-cased and only "Rate * Weight" checks the weight
                // box. "Fixed" and the packages option check the package box instead. A zero or
                // negative value is kept only if the user answers Yes.
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "RATE * WEIGHT")
                {
                    if (Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult d = MessageBox.Show("Do You want to allow Zero Value In Weight ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (d == DialogResult.No)
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult d = MessageBox.Show("Do You want to allow Zero Value In Packages ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (d == DialogResult.No)
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }

                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult d = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int rownumber = 1;
                String str = "";
                int i1 = dataGridView1.Rows.Count;

                // Scans rows 0 through Count - 35 for item rows (column 10 "I") whose item id in
                // column 4 equals the selected id, compared as strings. The last 34 rows are left
                // out; for example, with 40 rows only rows 0 to 5 are checked. The row in IntRow
                // is skipped so that an edited row does not match itself, and IntRow of -1 skips
                // nothing.
                for (int i = 0; i < (i1 - (1 + 33)); i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I" && i != IntRow)
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                        {
                            str = "T";
                        }

                    }

                }
                if (str.ToString() == "T")
                {
                    DialogResult d = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (d == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }

                }




                blnGridChanged = false;
                // In add mode the new row index is one more than the number of "I" rows. For
                // example, with hidden row 0 and three item rows, rownumber becomes 4 and the row
                // is inserted directly after them. In edit mode the index is IntRow.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            rownumber = rownumber + 1;
                        }
                    }

                    this.dataGridView1.Rows.Insert(rownumber, 1);
                }
                else
                {
                    rownumber = IntRow;
                }

                // Column 0 takes the row index as the serial, and column 1 takes 0 for a row that
                // has not been saved.
                this.dataGridView1[0, rownumber].Value = rownumber;
                this.dataGridView1[1, rownumber].Value = 0;
                this.dataGridView1[2, rownumber].Value = alstItem.SelGroupId.ToString();
                this.dataGridView1[3, rownumber].Value = alstItem.SelGroup.ToString();
                this.dataGridView1[4, rownumber].Value = alstItem.SelId;
                this.dataGridView1[5, rownumber].Value = alstItem.SelText;
                this.dataGridView1[6, rownumber].Value = ((AmisysItem)cmbUnit.SelectedItem).Value.ToString();
                this.dataGridView1[7, rownumber].Value = cmbUnit.Text.ToString();
                this.dataGridView1[36, rownumber].Value = txtItemRemarks.Text;
                this.dataGridView1[10, rownumber].Value = "I";


                this.dataGridView1[28, rownumber].Value = txtPcs.Text.ToString();
                this.dataGridView1[29, rownumber].Value = txtMtrs.Text.ToString();
                this.dataGridView1[30, rownumber].Value = cmbWeightType.Text.ToString();
                this.dataGridView1[31, rownumber].Value = cmbPCSMtrs.Text;
                // Rate and total are stored as doubles through double.Parse, while packages and
                // weight are stored as the raw text of their boxes.
                this.dataGridView1[34, rownumber].Value = double.Parse(txtRate.Text);
                this.dataGridView1[35, rownumber].Value = double.Parse(txtTotal1.Text.ToString());
                this.dataGridView1[11, rownumber].Value = alstHSNCode.SelText;
                this.dataGridView1[12, rownumber].Value = alstHSNCode.SelId;
             
                

                
                // Column 40 keeps the discount text as entered, and column 41 gets it with "%" and
                // "=" removed and then trimmed. For example, "10 %" becomes "10".
                String str1 = txtDiscper.Text.ToString();
                this.dataGridView1[40, rownumber].Value = str1.ToString();

                str1 = str1.Replace("%", string.Empty);
                str1 = str1.Replace("=", string.Empty);

                this.dataGridView1[41, rownumber].Value = str1.Trim();
                   


                this.dataGridView1[42, rownumber].Value = txtDiscAmt.Text.ToString();
              
                this.dataGridView1[45, rownumber].Value = txtTaxableAmt.Text.ToString();

                this.dataGridView1.CurrentCell = this.dataGridView1[0, rownumber];
                // blnGridChanged is set true again only after every cell is written, and then the
                // grid totals are recalculated. Flag goes back to "N" and the button caption to
                // "&Add", where the ampersand makes Alt+A its shortcut. Clear_GridTextBoxes then
                // resets IntRow to -1.
                blnGridChanged = true;
                AmiGridView.InvoiceGridCalculate_Transport(ref dataGridView1);
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
                // After SetAddItemNew returns, focus goes to the item list when the INI key
                // AddItemFocus is "Item" and to the group combo otherwise, with "Group" as the
                // default. This happens on every click, whether or not a row was added.
                string strfocus = INIAccess.INIRead(Program.oGlobal.CompanyIni, "LREntryNew", "AddItemFocus", "Group");
                if (strfocus == "Item")
                {
                    alstItem.Focus();
                }
                else
                {
                    cmbGroup.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the item input area for the next entry. IntRow of -1 means that no grid row is
        /// being edited, which the duplicate scan in SetAddItemNew relies on. The discount box is
        /// refilled from the form's Discount value rather than emptied.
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
              txtDesign.Text = "";
                txtMtrs.Text = "";
                txtDiscper.Text = Discount.ToString();
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                txtBarCode.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";

                // Both combos are rebuilt on every call, so their defaults come back as "KG" and
                // "Fixed". "Fixed" means the next add checks packages, because SetAddItemNew
                // checks weight only for "Rate * Weight".
                cmbWeightType.Items.Clear();
                cmbWeightType.Items.Add("KG");
                cmbWeightType.Items.Add("MT");
                cmbWeightType.Text = cmbWeightType.Items[0].ToString();

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("Fixed");
                cmbPCSMtrs.Items.Add("Rate * Weight");
                cmbPCSMtrs.Items.Add("Rate * Packgaes");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            
                // Refilling the unit combo also sets the selected unit back to the first one.
                Fill_ComboUnit();

               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
  
}
