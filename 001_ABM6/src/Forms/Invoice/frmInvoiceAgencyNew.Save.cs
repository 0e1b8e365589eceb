/*
 * Part of the agency invoice form that fills the unit, group and item pickers and keeps the item
 * grid in step with the entry boxes. It also validates, saves, resets and prints an invoice. The
 * fill methods and Clear_GridTextBoxes prepare the pickers, FillItemGV copies the chosen group,
 * item, unit, quantity and rate into a grid row, and btnSave_Click checks the header fields,
 * builds the invoice through Set_DataObject and hands it to Save_Agency. The form-wide strings
 * SaveFlag ("New" or "Edit") and Flag ("N" to append a row, "E" to overwrite the current one)
 * choose the branch each step takes. A successful new save resets the form, fetches the next
 * number, rebuilds the grid columns and, when the company INI allows, prints through
 * Direct_Print_AfterSave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ABM_6;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using System.Net.NetworkInformation;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNew : Form
    {
        #region Declare_veriable

        /// <summary>
        /// Loads all units into cmbUnit as text/id pairs and preselects the one whose id equals
        /// Program.oGlobal.PcsUnit. The list is cleared first, so repeated calls do not duplicate
        /// entries; Clear_GridTextBoxes runs this on every reset.
        /// </summary>
        public  void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> lstunit = new List<ABM6_Item.UnitMaster>();
                lstunit = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (lstunit.Count > 0)
                {
                    for (int i = 0; i < lstunit.Count; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem(lstunit[i].Unit__UM_Unit.ToString(), lstunit[i].UnitID__UM_Id));

                        if (Program.oGlobal.PcsUnit == lstunit[i].UnitID__UM_Id)
                        {
                            cmbUnit.Text = lstunit[i].Unit__UM_Unit.ToString();
                        }
                    }
                    // Falls back to the first loaded unit when the loop left the text empty, for
                    // example when no unit id equals PcsUnit. With an empty list this whole block
                    // is skipped.
                    if (cmbUnit.Text == "")
                    {
                        cmbUnit.Text = cmbUnit.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Each catch in this file builds one line from the form name, the method name, the
                // exception message and its source, shows it and writes it to the exception log. A
                // failure therefore ends only the current method.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbGroup with a leading "--ALL--" entry carrying value 0, followed by each group
        /// returned by comboItemGrp("G", ""). It always leaves "--ALL--" selected.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {

                List<ABM6_Item.ItemGroup> lstGrp = new List<ABM6_Item.ItemGroup>();
                lstGrp = Program.ObjItemDL.comboItemGrp("G", "");
                cmbGroup.Items.Clear();
                // The 0 value of this entry is what alstItem_ShowList passes on as the group
                // number while "--ALL--" is selected.
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));

                if (lstGrp.Count > 0)
                {
                    for (int i = 0; i < lstGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(lstGrp[i].Name__IM_ItemName.ToString(), lstGrp[i].Id__IM_ItemId));

                    }
                }
                // Items[0] always exists here because "--ALL--" was added before the loop, even
                // when no groups come back.
                cmbGroup.Text = cmbGroup.Items[0].ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sizes and places the item pop-up list relative to gbWork. It then loads the list with
        /// the items of the group currently selected in cmbGroup.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                // The list opens 190 pixels right of and 200 pixels below the gbWork corner, and
                // is 300 by 320 pixels.
                alstItem.X_Axis = (gbWork.Location.X) + 190;
                alstItem.Y_Axis = (gbWork.Location.Y) + 200;
                alstItem.W_Width = 300;
                alstItem.H_Height = 320;

                ABM6_Item.Item ObjItemSearch = new ABM6_Item.Item();
                // The selected combo entry must be an AmisysItem; its Value is the group id, which
                // is 0 for "--ALL--".
                Weldano.AmisysItem Obj = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                ObjItemSearch.GroupNo__IM_GrpNo = Convert.ToInt32(Obj.Value);
                List<ABM6_Item.Item> lstItem = new List<ABM6_Item.Item>();
                lstItem = Program.ObjItemDL.comboItem(ObjItemSearch.GroupNo__IM_GrpNo, "I");

                List<Weldano.AmisysItem> lstItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstItem.Count; i++)
                {
                    // Each entry carries the item name, the item id, an empty third field and the
                    // item's unit id, so the unit travels with the chosen item.
                    lstItems.Add(new Weldano.AmisysItem(lstItem[i].Name__IM_ItemName, lstItem[i].Id__IM_ItemId, "", lstItem[i].UnitId__IM_UnitId));
                }
                // Assigning a new list replaces the whole set, so entries from a previously
                // selected group do not remain.
                alstItem.Items = lstItems;

               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btn_Cancel

        /// <summary>
        /// Closes the form without saving anything.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Writes the entry boxes into dataGridView1. With Flag "N" a new row is appended; with
        /// Flag "E" the row under the current cell is overwritten. The SaveFlag "New" and "Edit"
        /// halves follow the same steps, apart from details noted below.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int rowIndex = 0;
                if (SaveFlag == "New")
                {
                    // An empty item selection stops the method before either Flag branch runs.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")
                    {
                        // Scans the item id in column 3 of every existing row so the same item
                        // cannot be added twice. The first match shows a warning and leaves the
                        // grid unchanged.
                        int count1 = dataGridView1.Rows.Count;
                        Weldano.AmisysItem Obj1 = (Weldano.AmisysItem)alstItem.SelectedItem;
                        rowIndex = 0;
                        for (int i = 0; i < count1; i++)
                        {
                            // Every row must hold an integer string in column 3; a null or
                            // non-numeric cell throws, and the catch below reports it.
                            int Value = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (Value == Obj1.Value)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                return;
                            }
                        }
                        //------------------------------------------------------------------------------------------------------
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Quantity Must be greater then zero", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                            return;

                        }
                        //------------------------------------------------------------------------------------------------------
                        rowIndex = dataGridView1.Rows.Count;
                        // rowIndex is the row count before adding, so it is also the index the new
                        // row gets. With 22 rows the new row lands at index 22 and the grid then
                        // holds 23; a grid already holding 23 rows is refused.
                        if (rowIndex > 22)
                        {

                            MessageBox.Show("Record Can Not Be Added");
                        }

                        else
                        {
                            // The row is added empty and then filled cell by cell. Column 0 holds
                            // the 1-based serial number that the "E" branch later turns back into
                            // a row index.
                            dataGridView1.Rows.Add();
                            dataGridView1[0, rowIndex].Value = rowIndex + 1;
                            Weldano.AmisysItem objGrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            // Columns 1 and 2 keep the group id and name, columns 3 and 4 the item
                            // id and name, and columns 6 and 7 the unit id and name.
                            dataGridView1[1, rowIndex].Value = objGrp.Value.ToString();
                            dataGridView1[2, rowIndex].Value = objGrp.Text.ToString();
                            Weldano.AmisysItem obj = (Weldano.AmisysItem)alstItem.SelectedItem;
                            dataGridView1[3, rowIndex].Value = obj.Value.ToString();
                            dataGridView1[4, rowIndex].Value = obj.Text.ToString();
                            // The quantity is stored as the typed text, while the rate in column 8
                            // and the amount in column 10 are stored as doubles.
                            dataGridView1[5, rowIndex].Value = txtQty.Text.ToString();
                            Weldano.AmisysItem objunit = (Weldano.AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, rowIndex].Value = objunit.Value.ToString();
                            dataGridView1[7, rowIndex].Value = objunit.Text.ToString();
                            dataGridView1[8, rowIndex].Value = Convert.ToDouble(txtRate.Text);
                          
                            double qty, rate, amt;
                            qty = Convert.ToDouble(txtQty.Text);
                            rate = Convert.ToDouble(txtRate.Text);
                            // The amount is quantity times rate; for example, quantity 2.5 and
                            // rate 40 put 100 in column 10.
                            amt = qty * rate;
                            dataGridView1[10, rowIndex].Value = amt;
                        }

                    }
                    else if (Flag == "E")
                    {
                        // Only the quantity is checked before the current row is overwritten.
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Quantity Must be greater then zero");
                            return;

                        }
                        // The target row is the serial number in column 0 of the current row minus
                        // one, so serials must match row positions: serial 4 addresses index 3.
                        // With no current row, CurrentRow is null and the catch reports the error.
                        rowIndex = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        rowIndex = rowIndex - 1;

                        if (rowIndex > 22)
                        {

                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, rowIndex].Value = rowIndex + 1;
                            Weldano.AmisysItem objGrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rowIndex].Value = objGrp.Value.ToString();
                            dataGridView1[2, rowIndex].Value = objGrp.Text.ToString();
                            Weldano.AmisysItem obj = (Weldano.AmisysItem)alstItem.SelectedItem;
                            dataGridView1[3, rowIndex].Value = obj.Value.ToString();
                            dataGridView1[4, rowIndex].Value = obj.Text.ToString();
                            dataGridView1[5, rowIndex].Value = txtQty.Text.ToString();
                            Weldano.AmisysItem objunit = (Weldano.AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, rowIndex].Value = objunit.Value.ToString();
                            dataGridView1[7, rowIndex].Value = objunit.Text.ToString();
                            dataGridView1[8, rowIndex].Value = Convert.ToDouble(txtRate.Text);
                          

                            double qty, rate, amt; ;
                            qty = Convert.ToDouble(txtQty.Text);
                            rate = Convert.ToDouble(txtRate.Text);
                            amt = qty * rate;
                            dataGridView1[10, rowIndex].Value = amt;



                            // Setting Flag back to "N" returns the next FillItemGV call to
                            // appending, so each overwrite applies to exactly one row.
                            Flag = "N";
                           
                        }
                    }
                }
                // This is a separate if rather than an else-if, but SaveFlag holds one value at a
                // time, so at most one half runs per call.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        int count1 = dataGridView1.Rows.Count;
                        Weldano.AmisysItem Obj1 = (Weldano.AmisysItem)alstItem.SelectedItem;
                        rowIndex = 0;
                        for (int i = 0; i < count1; i++)
                        {
                            int Value = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (Value == Obj1.Value)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                        }
                        //------------------------------------------------------------------------------------------------------
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Quantity Must be greater then zero");
                            return;

                        }
                        //------------------------------------------------------------------------------------------------------
                        rowIndex = dataGridView1.Rows.Count;
                        if (rowIndex > 22)
                        {

                            MessageBox.Show("Record Can Not Be Added");
                        }

                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, rowIndex].Value = rowIndex + 1;
                            Weldano.AmisysItem objGrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rowIndex].Value = objGrp.Value.ToString();
                            dataGridView1[2, rowIndex].Value = objGrp.Text.ToString();
                            Weldano.AmisysItem obj = (Weldano.AmisysItem)alstItem.SelectedItem;
                            dataGridView1[3, rowIndex].Value = obj.Value.ToString();
                            dataGridView1[4, rowIndex].Value = obj.Text.ToString();
                            dataGridView1[5, rowIndex].Value = txtQty.Text.ToString();
                            Weldano.AmisysItem objunit = (Weldano.AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, rowIndex].Value = objunit.Value.ToString();
                            dataGridView1[7, rowIndex].Value = objunit.Text.ToString();
                            dataGridView1[8, rowIndex].Value = Convert.ToDouble(txtRate.Text);

                            double qty, rate, amt;
                            qty = Convert.ToDouble(txtQty.Text);
                            rate = Convert.ToDouble(txtRate.Text);
                            amt = qty * rate;
                            dataGridView1[10, rowIndex].Value = amt;
                        }

                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Quantity Must be greater then zero");
                            return;

                        }
                        rowIndex = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        rowIndex = rowIndex - 1;

                        if (rowIndex > 22)
                        {

                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, rowIndex].Value = rowIndex + 1;
                            Weldano.AmisysItem objGrp = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, rowIndex].Value = objGrp.Value.ToString();
                            dataGridView1[2, rowIndex].Value = objGrp.Text.ToString();
                            // Unlike the other overwrite branch, this one takes the item id and
                            // name from alstItem.SelId and SelText instead of casting
                            // SelectedItem.
                            dataGridView1[3, rowIndex].Value = alstItem.SelId;
                            dataGridView1[4, rowIndex].Value = alstItem.SelText;
                            dataGridView1[5, rowIndex].Value = txtQty.Text.ToString();
                            Weldano.AmisysItem objunit = (Weldano.AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, rowIndex].Value = objunit.Value.ToString();
                            dataGridView1[7, rowIndex].Value = objunit.Text.ToString();
                            dataGridView1[8, rowIndex].Value = Convert.ToDouble(txtRate.Text);

                            double qty, rate, amt; ;
                            qty = Convert.ToDouble(txtQty.Text);
                            rate = Convert.ToDouble(txtRate.Text);
                            amt = qty * rate;
                            dataGridView1[10, rowIndex].Value = amt;



                            // Returns to append mode, as in the "New" half.
                            Flag = "N";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region btn_Add

        /// <summary>
        /// Delegates to SetAddItemNew and logs any exception it raises.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Clear_GridTextBoxes
        /// <summary>
        /// Resets the item entry area for the next line. Introw goes to -1, quantity to 1.00 and
        /// rate to 0.00, and the text boxes and item list are emptied.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                Introw = -1;
                txtQty.Text = "1.00";
                alstItem.Clear();
                cmbGroup.Focus();
                txtRate.Text = "0.00";
                txtBale.Text = "";
                txtChartNo.Text = "";
               
                // Reloading the units also reselects the PcsUnit default, which replaces any unit
                // chosen for the previous line.
                Fill_ComboUnit();
                txtItemRemarks.Text = "";

                // The PCS/MTRS choice is rebuilt from scratch and set to "PCS" every time.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion



        #region Clear
        /// <summary>
        /// Resets the whole invoice form. It first clears generically through
        /// AmiTheme.ClearFormControls, then blanks the pickers and text boxes explicitly and
        /// reapplies the INI and global defaults. It ends with Clear_GridTextBoxes for the item
        /// entry area.
        /// </summary>
        public void Clear()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                alstCustParty.Clear();
                alstCustomer1.Clear();
                alstSupplierParty.Clear();
                alstSupplier1.Clear();
                // The agent picker is reset by setting SelId to 0 and SelText to empty instead of
                // calling Clear().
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
                txtprifix.Text = "";
                txtTransport.Text = "";
                txtfrom.Text = "";
                txtDeliveryAt.Text = "";
                txtAgentComPer.Text = "";
                txtCommPer.Text = "";
                txtAgentComPer.Text = "";
                txtIssues.Text = "";

                // The "SubTotal" key of the "InvoiceAgencyNew" INI section defaults to "F" when
                // absent, which labels the column "Rate". Any other value labels it "SubTotal".
                if ("F" == ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "SubTotal", "F"))
                {
                    lblrate.Text = "Rate";
                }
                else
                {
                    lblrate.Text = "SubTotal";
                }
                // The TCS percentage is taken again from the global setting, and the TCS choice
                // defaults to "No", which is Items[1].
                TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add("Yes");
                cmbtcs.Items.Add("No");
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                lblCustomerTurnover.Text = "0";
                Clear_GridTextBoxes();

               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region txtInvNo_TextChanged

        /// <summary>
        /// Rebuilds the displayed invoice number whenever the number box changes. An empty box
        /// counts as 0, GetInvoiceNumber formats the number, and a non-empty prefix is appended
        /// after " - ".
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int invNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    // Non-numeric text throws FormatException here; the catch shows it and
                    // txtInvoiceNo keeps its previous value.
                    invNo = Convert.ToInt32(txtInvNo.Text);
                }
                string InvNoPre = Program.ObjInvoiceDL.GetInvoiceNumber(invNo);
                if (txtprifix.Text != "")
                {
                    // For prefix "B" the result reads "<formatted number> - B"; with an empty
                    // prefix, only the formatted number is shown.
                    InvNoPre = InvNoPre + " - " + txtprifix.Text;
                }
                txtInvoiceNo.Text = InvNoPre;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region KeyPressValidation
        /// <summary>
        /// Key filter for numeric text boxes. Digits (codes 48 to 57) and backspace (8) always
        /// pass, while '.' passes only while the box holds no '.' yet, so at most one decimal point
        /// can be typed. Setting Handled to true drops the key; t is passed by ref but only its
        /// Text is read.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Example: in "12.5" a further '.' or a letter is dropped while '7' is accepted;
                // in "12" the '.' is still accepted.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btn_Save

        /// <summary>
        /// Validates and saves the invoice. The checks run in a fixed order, and the first one that
        /// fails shows a warning, focuses a control and returns without saving. The order is
        /// license date, party pickers and agent, reference number, invoice-number duplicate, party
        /// duplicate, then transport details. Only then does Set_DataObject fill ObjInvoice for
        /// Save_Agency, in New or Edit mode according to SaveFlag.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                long Id = 0;
                string msg = "";
                msg = "";
                // The date is checked against the license only while the picker is both visible
                // and enabled; otherwise it passes unchecked. The single & evaluates both sides,
                // but gives the same result as && for these booleans.
                if (dtpInvoiceDate.Visible == true & dtpInvoiceDate.Enabled == true)
                {
                    if (LorraTor.MyString.Validate_Date_License(dtpInvoiceDate.Value, ref msg) == false)
                    {
                        MessageBox.Show(msg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        dtpInvoiceDate.Focus();
                        return;
                    }
                }


                List<ABM6_Invoice.Defination.Invoice> lstPartyIdcheck = new List<ABM6_Invoice.Defination.Invoice>();

                // Customer and supplier each need two pickers filled: alstCustomer1 and
                // alstCustParty, then alstSupplierParty and alstSupplier1. The shared message does
                // not say which of the pair is empty.
                if (alstCustomer1.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }
                if (alstSupplierParty.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstSupplierParty.Focus();
                    return;
                }

                if (alstSupplier1.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstSupplierParty.Focus();
                    return;
                }
                if (alstAgent.SelText == "")
                {
                    MessageBox.Show("Please Select Agent", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstAgent.Focus();
                    return;
                }
                // txtCustRefNo holds the reference number that later goes to IsDuplicate_Record as
                // Custname.
                if (txtCustRefNo.Text == "")
                {
                    MessageBox.Show("Please Enter Invoice No.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtCustRefNo.Focus();
                    return;

                }

                Int64 custId = 0;
                Int64 supId = 0;

                string Custname = txtCustRefNo.Text.ToString();
                // txtInvNo must hold an integer; empty or non-numeric text throws here, and the
                // catch reports it before anything is saved.
                int invno = int.Parse(txtInvNo.Text.ToString());
                Boolean IsDuplicate = false;
                // The duplicate check uses the prefix, the number and GvEditId, and a true result
                // stops the save with focus on the prefix.
                IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text, Int32.Parse(txtInvNo.Text.ToString()), GvEditId);
                if (IsDuplicate == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtprifix.Focus();
                    return;
                }

                // The "DuplicateNo" INI key chooses which party ids go to the reference check. "C"
                // passes only the customer id and "S" only the supplier id. Any other value,
                // including the "SC" default, passes both; an id left out stays 0.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "DuplicateNo", "SC") == "C")
                    custId = alstCustomer1.SelId;
                else if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "DuplicateNo", "SC") == "S")
                    supId = alstSupplier1.SelId;
                else
                {
                    custId = alstCustomer1.SelId;
                    supId = alstSupplier1.SelId;
                }

                // The reference number is checked together with the chosen party ids, the current
                // year and GvEditId.
                IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_Record(custId, supId, Custname, Program.CurrentYear, GvEditId);

                if (IsDuplicate == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }
                // Out-station bills need both a transport name and an L.R. number; for any other
                // station text these boxes may stay empty.
                if (cmbStation.Text == "Out Station")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("Please Enter Transport", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        txtTransport.Focus();
                        return;
                    }
                    if (txtLrNo.Text == "")
                    {
                        MessageBox.Show("Please Enter L.R. No.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        txtLrNo.Focus();
                        return;
                    }
                }

                if (SaveFlag == "New")
                {
                    // Set_DataObject must run before the item-count and bill-amount checks below,
                    // because both read the ObjInvoice it fills.
                    Set_DataObject();
                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }

                    // A bill total of zero or below is refused even when item rows exist, for
                    // example when every row has rate 0.00.
                    if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                    {
                        MessageBox.Show("Can Not Save Zero Amount Bill");
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    // A new save goes out with an empty WhereCondition, while the edit path sets
                    // "IM_Id=<id>".
                    ObjInvoice.WhereCondition = "";
                    Id = Program.ObjInvoiceDL.Save_Agency(ObjInvoice);

                    // Save_Agency returning 9 that is not the invoice's own id is taken to mean
                    // the bill number is already taken, and it is checked before the general
                    // Id > 0 test. Answering Yes raises the number by one and runs the whole save
                    // handler again, so every check repeats with the new number. Each further
                    // clash asks again: for 15 taken, Yes tries 16, then 17 if 16 is taken too.
                    if (Id == 9 && Id != ObjInvoice.Id__IM_Id) //Bill Is Presnt Alredy
                    {
                        msg = "Bill No " + invno.ToString() + "   Already Exists " + Environment.NewLine;
                        msg = msg + " Do you want to incerement bill no from " + invno.ToString() + " to " + (invno + 1).ToString() + " ???";
                        DialogResult dialogResult = MessageBox.Show(msg, "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                        if (dialogResult == DialogResult.No)
                        {
                            txtInvNo.Focus();
                            return;
                        }
                        else if (dialogResult == DialogResult.Yes)
                        {
                            txtInvNo.Text = (invno + 1).ToString();
                            btnSave_Click(sender, e);
                            return;
                        }
                    }

                    // Any positive Id not handled above counts as saved. The form is cleared, and
                    // the shared code below fetches the next number and may offer to print.
                    if (Id > 0)
                    {
                        LogMessage = "Record Saved Succesfully.";
                        MessageBox.Show(LogMessage, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }

                    alstCustParty.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    // The invoice id is copied into ItemId before Set_DataObject refills
                    // ObjInvoice.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    Set_DataObject();
                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "Edit";
                    // Limits the update to the invoice being edited; for example, id 57 gives
                    // "IM_Id=57".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Id = Program.ObjInvoiceDL.Save_Agency(ObjInvoice);

                    // In edit mode a taken bill number only shows a message; there is no offer to
                    // raise the number.
                    if (Id == 9 && Id != ObjInvoice.Id__IM_Id) //Bill Is Presnt Alredy
                    {
                        msg = "Bill No " + invno.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(msg);
                        txtInvNo.Focus();
                        return;
                    }

                    if (Id > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // A successful update closes the form, but the rest of this handler still
                        // runs afterwards, including Clear and the shared reset below.
                        this.Close();
                        Clear();
                    }
                    else if (Id == 0)
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }

                // Shared reset after the save branches: clear the fields, fetch the next number,
                // then empty and rebuild the grid.
                Clear();

                invno = 0;
                // After a successful save, the next number for the current prefix is fetched. Clear() runs
                // first and empties the prefix box.
                invno = Program.ObjInvoiceDL.GetInvNoTypeWise(txtprifix.Text);
                txtInvNo.Text = invno.ToString();
                blnGridChanged = false;
                // Both rows and columns are removed and AddColumns recreates the column set, so
                // the next invoice starts with an empty grid.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                AddColumns();

                string Print;
                Print = "T";
                // The "PrintFlag" key defaults to "F", which skips the print prompt. Any other
                // value asks the user and passes that value on.
                Print = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintFlag", "F");

                if (Print != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print Invoice", "Print", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // Id is the value Save_Agency returned, and it selects the invoice
                            // copied into the report table.
                            Direct_Print_AfterSave(Id, Print);                            
                            break;
                        case DialogResult.No:
                            break;
                    }
                }
                alstCustParty.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Direct_Print_AfterSave
        /// <summary>
        /// Prints one saved invoice. The report staging table is emptied through
        /// Delete_rpt_invoice(0), and the invoice with the given Id is copied into it with print
        /// flag 'T'. InvoiceD.Rpt is then sent straight to the printer or opened in the viewer,
        /// depending on chkPrintPreview.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            try
            {
                string ReportName = "";
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                char PrintFlg = 'T';
                Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(Id, PrintFlg);
               
                    // The report name is fixed to InvoiceD.Rpt whatever the print flag.
                    ReportName = "InvoiceD.Rpt";

                //---------------------------------------------------
                rptViewerCustomer ObjInvoice = new rptViewerCustomer();

                ObjInvoice.ReportName = ReportName.ToString();
                ObjInvoice.ReportPath = Program.oGlobal.RptPath;

                // The report is given a parameter count of 3, but only param[0] is filled, with
                // the machine id; the other slots of the ten-element array stay null.
                ObjInvoice.ParameterFieldCount = 3;
                string[] param = new string[10];
                param[0] = Program.oGlobal.MacId.ToString();



                if (chkPrintPreview.Checked == false)
                {
                   // Without preview, the static print helper receives the report name, path,
                   // parameter count and array, and the viewer instance created above is never
                   // shown.
                   rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, param);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    // With preview, the machine id goes into the viewer's item[0] before Show.
                    ObjInvoice.item[0] = Program.oGlobal.MacId.ToString();
                    ObjInvoice.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
