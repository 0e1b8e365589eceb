/*
 * Builds and saves a sales-return entry for an agency sale, made of a header (customer, supplier,
 * agent and transport details) and an item grid. The combo and popup-list fillers load groups,
 * items, units and agents through the data-layer objects on Program. FillItemGV moves the entry
 * controls into dataGridView1, either appending a row or rewriting the row chosen for edit.
 * btnSave_Click validates the header, builds ObjInvoice through Set_DataObject and saves it with
 * Save_Agency_Return. On success it resets the form, fetches the next "SR" number and can print
 * through Direct_Print_AfterSave. SaveFlag ("New"/"Edit") and Flag ("N"/"E") are form-wide state
 * that steer both the grid and the save path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyNew : Form
    {
        /// <summary>
        /// Places the agent popup list relative to the gbWork group box and fills it with the
        /// accounts of the agent account group held in Program.oGlobal.GrpAgent.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                // The offsets are added to gbWork's own location, so moving the group box on the
                // designer also moves the popup.
                alstAgent.X_Axis = gbWork.Location.X + 150;
                alstAgent.Y_Axis = gbWork.Location.Y + 80;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception Ex)
            {
                // This handler shape repeats in every method here: any exception is caught and
                // turned into one line with the form name, method name, message and source. That
                // line is shown to the user and written to the exception log, and nothing is
                // rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads cmbUnit from all unit master records, storing each unit's name as the text and
        /// its id as the value, which later goes into grid column 6.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> objUnitMasterLst = new List<ABM6_Item.UnitMaster>();
                objUnitMasterLst = Program.ObjUnitMasterDL.ReadAll();
                // Clearing first means repeated calls, such as from Clear_GridTextBoxes, do not
                // pile up duplicate units.
                cmbUnit.Items.Clear();
                // With no units the combo stays empty and nothing is selected, so a later cast of
                // cmbUnit.SelectedItem in FillItemGV yields null.
                if (objUnitMasterLst.Count > 0)
                {
                    for (int i = 0; i < objUnitMasterLst.Count; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem((objUnitMasterLst[i].Unit__UM_Unit).ToString(), objUnitMasterLst[i].UnitID__UM_Id));
                    }
                    // Selects the second unit as the default, or the only unit when just one
                    // exists.
                    cmbUnit.Text = cmbUnit.Items[cmbUnit.Items.Count > 1 ? 1 : 0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbGroup with an "--ALL--" entry of value 0 followed by every item group returned
        /// for the "G" query, and selects "--ALL--".
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> ObjItemGroupList = new List<ABM6_Item.ItemGroup>();
                ObjItemGroupList = Program.ObjItemDL.comboItemGrp("G", "");
                cmbGroup.Items.Clear();
                // The "--ALL--" entry is added before the loop, so it is always index 0 even when
                // the group list is empty, which keeps the selection below from going out of
                // range.
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (ObjItemGroupList.Count > 0)
                {
                    for (int i = 0; i < ObjItemGroupList.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem((ObjItemGroupList[i].Name__IM_ItemName).ToString(), ObjItemGroupList[i].Id__IM_ItemId));
                    }
                }

                cmbGroup.Text = cmbGroup.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Positions the item popup list and fills it with the items of the group currently
        /// selected in cmbGroup; with "--ALL--" selected the group number passed is 0.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 175;
                alstItem.Y_Axis = gbWork.Location.Y + 150;
                alstItem.W_Width = 300;
                alstItem.H_Height = 350;
                ABM6_Item.Item objItem = new ABM6_Item.Item();

                 // The cast works because every cmbGroup entry is an AmisysItem. If nothing is
                 // selected, objAmisysItem is null and reading Value throws into the catch below.
                 Weldano.AmisysItem objAmisysItem = (Weldano.AmisysItem)cmbGroup.SelectedItem;

                objItem.GroupNo__IM_GrpNo = Convert.ToInt32(objAmisysItem.Value);
                List<ABM6_Item.Item> objItemList = new List<ABM6_Item.Item>();
               
                objItemList = Program.ObjItemDL.comboItem(objItem.GroupNo__IM_GrpNo, "I");

                List<Weldano.AmisysItem> lstItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objItemList.Count; i++)
                {
                    // Each list entry carries the item name, item id, an empty third field and the
                    // item's unit id, so the chosen item keeps its unit with it.
                    lstItems.Add(new Weldano.AmisysItem(objItemList[i].Name__IM_ItemName, objItemList[i].Id__IM_ItemId, "", objItemList[i].UnitId__IM_UnitId));
                }
                alstItem.Items = lstItems;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Closes the form without saving; any grid rows not yet saved are discarded with it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the item entry controls into dataGridView1. In Flag "N" it appends a new row
        /// after rejecting duplicates, zero or negative quantities and a full grid. In Flag "E" it
        /// rewrites the row whose serial number is in column 0 of the current row, then sets Flag
        /// back to "N". Columns hold: 0 serial, 1–2 group id/name, 3–4 item id/name, 5 quantity,
        /// 6–7 unit id/name, 8 rate, 10 amount. Column 9 is not written here. If SaveFlag is
        /// neither "New" nor "Edit", nothing happens.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int n = 0;
                if (SaveFlag == "New")
                {
                    // The empty-selection check is made in both New and Edit mode.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    // Flag "N" appends a row, Flag "E" edits in place. Any other value only runs
                    // the item check above.
                    if (Flag == "N")
                    {
                        int nRowCount = dataGridView1.Rows.Count;
                        Weldano.AmisysItem SelItem = alstItem.SelectedItem;
                        n = 0;
                        while (n < nRowCount)
                        {
                            // Duplicates are found by item id in column 3, so the same item cannot
                            // appear twice even under different groups or units. The value is
                            // parsed with int.Parse, so a row with an empty column 3 throws into
                            // the catch.
                            int Itm = int.Parse(dataGridView1[3, n].Value.ToString());
                            if (Itm == SelItem.Value)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            n++;
                        }
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0d)
                        {
                            MessageBox.Show("Quantity Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // The new row's index equals the row count before adding. A row is
                        // appended only while the grid holds 22 or fewer rows, so a grid with 23
                        // rows refuses more.
                        n = dataGridView1.Rows.Count;
                        if (n > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // The serial number is the 1-based position, for example the fourth
                            // row gets 4. Flag "E" relies on this to turn column 0 back into a row
                            // index.
                            dataGridView1[0, n].Value = n + 1;
                            Weldano.AmisysItem ItemGrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, n].Value = ItemGrp.Value.ToString();
                            dataGridView1[2, n].Value = ItemGrp.Text.ToString();
                            SelItem = alstItem.SelectedItem;
                            dataGridView1[3, n].Value = SelItem.Value.ToString();
                            dataGridView1[4, n].Value = SelItem.Text.ToString();
                            // The quantity is stored as the raw text, while the rate and amount
                            // are stored as doubles.
                            dataGridView1[5, n].Value = txtQty.Text.ToString();
                            Weldano.AmisysItem UnitNo = (Weldano.AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, n].Value = UnitNo.Value.ToString();
                            dataGridView1[7, n].Value = UnitNo.Text.ToString();
                            dataGridView1[8, n].Value = Convert.ToDouble(txtRate.Text);

                            double dQty = Convert.ToDouble(txtQty.Text);
                            double dRate = Convert.ToDouble(txtRate.Text);
                            // Amount is quantity times rate, unrounded; for example 2.5 × 40.00
                            // gives 100.
                            double dQRAmt = dQty * dRate;
                            dataGridView1[10, n].Value = dQRAmt;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0d)
                        {
                            MessageBox.Show("Quantity Must be greater then zero");
                            return;
                        }
                        // Column 0 of the current row holds its 1-based serial number, so
                        // subtracting 1 gives its index; serial 3 points at row index 2. If the
                        // serials were not kept in order, the wrong row would be overwritten.
                        n = Int32.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        n -= 1;
                        // The row-limit test reuses the same 22 bound as adding, here applied to
                        // an existing row index.
                        if (n > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1[0, n].Value = n + 1;
                            Weldano.AmisysItem ItemGrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, n].Value = ItemGrp.Value.ToString();
                            dataGridView1[2, n].Value = ItemGrp.Text.ToString();
                            Weldano.AmisysItem SelItem = alstItem.SelectedItem;
                            dataGridView1[3, n].Value = SelItem.Value.ToString();
                            dataGridView1[4, n].Value = SelItem.Text.ToString();
                            dataGridView1[5, n].Value = txtQty.Text.ToString();
                            Weldano.AmisysItem UnitNo = (Weldano.AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, n].Value = UnitNo.Value.ToString();
                            dataGridView1[7, n].Value = UnitNo.Text.ToString();
                            dataGridView1[8, n].Value = Convert.ToDouble(txtRate.Text);
                            double dQty = Convert.ToDouble(txtQty.Text);
                            double dRate = Convert.ToDouble(txtRate.Text);
                            double dQRAmt = dQty * dRate;
                            dataGridView1[10, n].Value = dQRAmt;
                            // Resetting Flag to "N" means the next add appends a new row unless
                            // edit mode is chosen again.
                            Flag = "N";
                        }
                    }
                }
                // The Edit-mode branch follows the same steps as the New-mode branch, with a
                // separate duplicate scan and the same row limit.
                if (SaveFlag == "Edit")
                {
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")
                    {
                        int nRowCount = dataGridView1.Rows.Count;
                        Weldano.AmisysItem SelItem = alstItem.SelectedItem;
                        n = 0;
                        while (n < nRowCount)
                        {
                            int Itm = int.Parse(dataGridView1[3, n].Value.ToString());
                            if (Itm == SelItem.Value)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                            n++;
                        }
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0d)
                        {
                            MessageBox.Show("Quantity Must be greater then zero");
                            return;
                        }
                        n = dataGridView1.Rows.Count;
                        if (n > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, n].Value = n + 1;
                            Weldano.AmisysItem ItemGrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, n].Value = ItemGrp.Value.ToString();
                            dataGridView1[2, n].Value = ItemGrp.Text.ToString();
                            SelItem = alstItem.SelectedItem;
                            dataGridView1[3, n].Value = SelItem.Value.ToString();
                            dataGridView1[4, n].Value = SelItem.Text.ToString();
                            dataGridView1[5, n].Value = txtQty.Text.ToString();
                            Weldano.AmisysItem UnitNo = (Weldano.AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, n].Value = UnitNo.Value.ToString();
                            dataGridView1[7, n].Value = UnitNo.Text.ToString();
                            dataGridView1[8, n].Value = Convert.ToDouble(txtRate.Text);
                            double dQty = Convert.ToDouble(txtQty.Text);
                            double dRate = Convert.ToDouble(txtRate.Text);
                            double dQRAmt = dQty * dRate;
                            dataGridView1[10, n].Value = dQRAmt;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0d)
                        {
                            MessageBox.Show("Quantity Must be greater then zero");
                            return;
                        }
                        n = Int32.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        n -= 1;
                        if (n > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                            return;
                        }
                        else
                        {
                            dataGridView1[0, n].Value = n + 1;
                            Weldano.AmisysItem ItemGrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, n].Value = ItemGrp.Value.ToString();
                            dataGridView1[2, n].Value = ItemGrp.Text.ToString();
                            // Unlike the New-mode edit, this path takes the item id and name from
                            // alstItem's SelId and SelText rather than from its SelectedItem.
                            dataGridView1[3, n].Value = alstItem.SelId;
                            dataGridView1[4, n].Value = alstItem.SelText;
                            dataGridView1[5, n].Value = txtQty.Text.ToString();
                            Weldano.AmisysItem UnitNo = (Weldano.AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, n].Value = UnitNo.Value.ToString();
                            dataGridView1[7, n].Value = UnitNo.Text.ToString();
                            dataGridView1[8, n].Value = Convert.ToDouble(txtRate.Text);
                            double dQty = Convert.ToDouble(txtQty.Text);
                            double dRate = Convert.ToDouble(txtRate.Text);
                            double dQRAmt = dQty * dRate;
                            dataGridView1[10, n].Value = dQRAmt;
                            Flag = "N";
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The Add button delegates to SetAddItem. The try/catch here logs and shows any exception
        /// that escapes it.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItem();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets only the item entry controls to their defaults: quantity 1.00, rate 0.00, empty
        /// item, remarks, chart number and metres, and a freshly loaded unit list. Introw is set
        /// back to -1.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                Introw = -1;
                txtQty.Text = "1.00";
                alstItem.Clear();
                txtItemRemarks.Text = "";
                cmbGroup.Focus();
                txtRate.Text = "0.00";
                // Reloading the units also reapplies the default unit choice made in
                // Fill_ComboUnit.
                Fill_ComboUnit();
                txtChartNo.Text = "";
                txtMtrs.Text = "";

                // The PCS/MTRS combo is rebuilt each time with exactly these two entries, and PCS
                // is selected.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the whole header and DataGridView2 and then the item entry controls.
        /// dataGridView1 is not cleared here; btnSave_Click clears it separately after a save.
        /// </summary>
        public void Clear()
        {
            try
            {
                // The generic form clear runs first, and the explicit resets after it then set the
                // values this form needs, such as the prefix.
                Weldano.AmiTheme.ClearFormControls(this);
                DataGridView2.Rows.Clear();
               
                alstCustParty.Clear();
                alstCustomer1.Clear();
                alstSupplierParty.Clear();
                alstSupplier1.Clear();
                // The agent list is reset by setting SelId and SelText directly rather than
                // through its Clear method.
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtCustRefNo.Text = "";
                txtInvNo.Text = "";
                txtInvoiceNo.Text = "";
                alstTrasport.Clear();
                txtLrNo.Text = "";
                txtOrderNo.Text = "";
                txtRemarks.Text = "";
                txtChallanNo.Text = "";
                // The prefix is restored to "SR", the same type code btnSave_Click uses to fetch
                // the next number.
                txtprifix.Text = "SR";
                txtTransport.Text = "";
                txtfrom.Text = "";
                txtDeliveryAt.Text = "";
                txtAgentComPer.Text = "";
                txtCommPer.Text = "";
                txtAgentComPer.Text = "";

                // The item entry controls are reset last, which also leaves focus request on
                // cmbGroup.
                Clear_GridTextBoxes();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the displayed invoice number from the numeric entry. Empty text is looked up as
        /// 0, and text that is not an integer throws into the catch. When a prefix is set it is
        /// appended as " - " plus the prefix; for example a prefix of "SR" gives the returned
        /// number followed by " - SR".
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvoiceNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvoiceNo = Convert.ToInt32(txtInvNo.Text);
                }

                string sInvNo = "";
                sInvNo = Program.ObjInvoiceDL.GetInvoiceNumber(InvoiceNo);
                // With an empty prefix the returned number is shown alone.
                if (txtprifix.Text != "")
                { 
                   sInvNo = sInvNo + " - " + txtprifix.Text;
                }

                txtInvoiceNo.Text = sInvNo;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Filters keystrokes for a numeric text box so that it accepts only digits, backspace (key
        /// code 8) and at most one decimal point. Setting Handled to true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // check duplicate . sign in TextBox//
                if (t.Text.Contains('.'))
                {
                    // A '.' is already present, so a second one is refused; for "12.5", typing '.'
                    // is dropped while '7' and backspace pass.
                    if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && (e.KeyChar != 8))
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
                    // No '.' present yet, so a single '.' is accepted along with digits and
                    // backspace.
                    if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Validates the header in a fixed order and stops at the first failure, moving focus to
        /// the field at fault. It then builds ObjInvoice and saves it in New or Edit mode. On a
        /// positive result it resets the form, loads the next "SR" number, rebuilds the grid and
        /// offers to print. A result of 9 means the bill number exists; in New mode the user can
        /// accept the next number and the whole save is retried.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Declared outside the try so the value from either save branch is available to the
            // shared post-save steps.
            long nRetValue = 0;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                #region Date Validation

                string str = "";
                // Each date picker is checked only when it is both visible and enabled; hidden or
                // disabled pickers are never validated.
                if (dtpEntryDate.Visible == true && dtpEntryDate.Enabled == true)
                {
                    if (LorraTor.MyString.Validate_Date_License(dtpEntryDate.Value, ref str) == false)
                    {
                        MessageBox.Show(str, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpEntryDate.Focus();
                        return;
                    }
                }
                // The message buffer is cleared before each check so one picker's message cannot
                // carry into the next.
                str = "";
                if (dtpOrderDate.Visible == true && dtpOrderDate.Enabled == true)
                {
                    if (LorraTor.MyString.Validate_Date_License(dtpOrderDate.Value, ref str) == false)
                    {
                        MessageBox.Show(str, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpOrderDate.Focus();
                        return;
                    }
                }
                str = "";
                if (dtpInvoiceDate.Visible == true && dtpInvoiceDate.Enabled == true)
                {
                    if (LorraTor.MyString.Validate_Date_License(dtpInvoiceDate.Value, ref str) == false)
                    {
                        MessageBox.Show(str, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpInvoiceDate.Focus();
                        return;
                    }
                }
              
                #endregion Date Validation

                List<ABM6_Invoice.Defination.Invoice> invoiceObjectlst = new List<ABM6_Invoice.Defination.Invoice>();
                
                // Required selections are checked in this order: customer, customer1, supplier,
                // supplier1, agent, then the reference number held in txtCustRefNo.
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }
                if (alstCustomer1.SelText == "")
                {
                    MessageBox.Show("Please Select Customer1", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }
                if (alstSupplierParty.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplierParty.Focus();
                    return;
                }
                if (alstSupplier1.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier1", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplier1.Focus();
                    return;
                }
                if (alstAgent.SelText == "")
                {
                    MessageBox.Show("Please Select Agent", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstAgent.Focus();
                    return;
                }
                if (txtCustRefNo.Text == "")
                {
                    MessageBox.Show("Please Enter Invoice No.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCustRefNo.Focus();
                    return;
                }
                long nCustId = alstCustomer1.SelId;
                long nSuppId = alstSupplier1.SelId;
                string sOrdNo = txtCustRefNo.Text.ToString();
                // txtInvNo must hold an integer; empty or non-numeric text throws here and the
                // save is abandoned through the catch.
                int Inv = int.Parse(txtInvNo.Text.ToString());
                // The duplicate test uses the prefix, the invoice number and ItemId. ItemId is
                // reassigned from ObjInvoice only later in the Edit branch.
                bool IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text, int.Parse(txtInvNo.Text.ToString()), ItemId);
                if (IsDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtprifix.Focus();
                    return;
                }
                else
                {
                    // Transport and L.R. number are required only when the station is "Out
                    // Station".
                    if (cmbStation.Text == "Out Station")
                    {
                        if (txtTransport.Text == "")
                        {
                            MessageBox.Show("Please Enter Transport", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtTransport.Focus();
                            return;
                        }
                        if (txtLrNo.Text == "")
                        {
                            MessageBox.Show("Please Enter L.R. No.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            txtLrNo.Focus();
                            return;
                        }
                    }
                }

                // ObjInvoice is read right after this call, so it must be built here before the
                // item-count and amount checks.
                Set_DataObject();

                // A save with no item detail rows is refused before any data-layer call is made.
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }
                // Zero or negative bill amounts are refused.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("Can Not Save Zero Amount Bill");
                    return;
                }

                // Only "New" and "Edit" lead to a save. For any other SaveFlag, nRetValue stays 0
                // and the method returns at the post-save check.
                if (SaveFlag == "New")
                {
                    ObjInvoice.SaveFlag = "New";
                    // An empty WhereCondition marks an insert, while Edit passes an IM_Id filter
                    // for the update.
                    ObjInvoice.WhereCondition = "";

                    nRetValue = Program.ObjInvoiceDL.Save_Agency_Return(ObjInvoice, ObjreferenceMLst);
                    // The code treats 9 as the "bill number already exists" result rather than as
                    // a saved id, so that check runs before the positive-result test.
                    if (nRetValue == 9)
                    {
                        string sMessage = "Bill No " + Inv.ToString() + "   Already Exists " + Environment.NewLine;
                        sMessage = sMessage + " Do you want to incerement bill no from " + Inv.ToString() + " to " + (Inv + 1).ToString() + " ???";

                        switch (MessageBox.Show(sMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;

                            case DialogResult.Yes:
                                // The invoice number is bumped by one; for example 41 becomes 42.
                                // The whole save handler is then run again, repeating every
                                // validation and asking again if 42 also exists.
                                txtInvNo.Text = (Inv + 1).ToString();
                                btnSave_Click(sender, e);
                                // Returning right after the nested call keeps this outer call from
                                // repeating the messages, reset and print steps already done
                                // inside.
                                return;
                        }
                    }

                    // A positive result is treated as the saved record's id, and that id is later
                    // passed to printing.
                    if (nRetValue > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    alstCustParty.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    // ItemId is set from the record being edited, the same value the duplicate
                    // checks pass in.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    nRetValue = Program.ObjInvoiceDL.Save_Agency_Return(ObjInvoice, ObjreferenceMLst);
                    // In Edit mode an existing bill number is reported without offering to
                    // increment it.
                    if (nRetValue == 9)
                    {
                        string sMessage = "Bill No " + Inv.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(sMessage);
                        txtInvNo.Focus();
                        return;
                    }

                    // A successful update closes the form after the print prompt below.
                    if (nRetValue > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else if (nRetValue == 0)
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                // After a successful save the form is reset. The next "SR" number is fetched
                // and the grid is rebuilt with fresh columns before the print prompt.
                if (nRetValue <= 0)
                {
                    // A zero or negative result leaves the form as it is, so the user can correct
                    // the entry and save again.
                    return;
                }
                // The grid-changed marker is cleared because the saved rows are about to be
                // discarded.
                blnGridChanged = false;
                Clear();
                int InvNo = 0;
                // The next number is fetched for the "SR" type, the same code Clear writes into
                // the prefix box.
                InvNo = Program.ObjInvoiceDL.GetInvNoTypeWise("SR");
                txtInvNo.Text = InvNo.ToString();
                // Both rows and columns are removed and AddColumns rebuilds the column set, so the
                // new entry starts with an empty grid.
                this.dataGridView1.Rows.Clear();
                this.dataGridView1.Columns.Clear();
                AddColumns();
                string sPrintFlag = "T";
                // The "T" assigned above is always overwritten. The flag is read from the company
                // INI file, section "InvoiceAgencyNew", key "PrintFlag", and defaults to "F" when
                // absent.
                sPrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintFlag", "F");
                // Any stored value other than "F" brings up the print question.
                if (sPrintFlag != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print Invoice", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // Printing uses the saved id, not form fields, so it still works after
                            // the form has been cleared above.
                            Direct_Print_AfterSave(nRetValue, sPrintFlag);
                            break;
                        case DialogResult.No:
                            break;
                    }
                }
                // An Edit session closes the form after the print step, while a New session stays
                // open for the next entry.
                if (SaveFlag == "Edit")
                {
                    this.Close();
                    return;
                }
                alstCustParty.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints one saved invoice through the InvoiceD.Rpt report. It clears the report table,
        /// copies the invoice's data into it for the given id with print type 'T', and then either
        /// sends the report straight to the printer or opens a preview, depending on
        /// chkPrintPreview.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // The report table is cleared before the insert so that the report picks up only
                // this invoice's rows.
                int retVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                //TO insert the data into Rpt table of Bill Id
                char sPrintType = 'T';
                
                Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(Id, sPrintType);

                string ReportName = "";
                
                ReportName = "InvoiceD.Rpt";
                

                rptViewerCustomer objView = new rptViewerCustomer();
                objView.ReportName = ReportName.ToString();
                objView.ReportPath = Program.oGlobal.RptPath;
                // The viewer is told it has three parameter fields; the machine id is the only
                // parameter value set, in both the direct-print and preview paths.
                objView.ParameterFieldCount = 3;

                // The array has ten slots but only the first is filled, with the machine id.
                string[] array = new string[10];

                array[0] = Program.oGlobal.MacId.ToString();

                // When preview is unchecked, the report goes directly to the printer through the
                // static print helper and the viewer object created above is not shown.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, array);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    // The preview path passes the machine id through the viewer's own item array
                    // before showing it.
                    objView.item[0] = Program.oGlobal.MacId.ToString();

                    objView.Show();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Repeats only the duplicate invoice-number check from btnSave_Click and returns true when
        /// the prefix and number are free.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                long nCustId = alstCustomer1.SelId;
                long nSuppId = alstSupplier1.SelId;
                string sOrdNo = txtCustRefNo.Text.ToString();
                bool Flag = true;
                // txtInvNo must parse as an integer; otherwise the exception is caught and false
                // is returned.
                bool IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text, int.Parse(txtInvNo.Text.ToString()), ItemId);
                if (IsDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtprifix.Focus();
                    Flag = false;
                }
                return Flag;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any failure, including a parse or data-layer error, counts as invalid.
                return false;
            }
        }
    }
}
