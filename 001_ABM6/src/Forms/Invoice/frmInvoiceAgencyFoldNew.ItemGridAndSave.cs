/*
 * Supports an invoice entry form: it fills the unit and group pickers and the item popup, moves
 * one line at a time from the entry controls into dataGridView1, resets the form, keeps the
 * displayed invoice number in step with txtInvNo, and validates and saves the invoice before an
 * optional print. The SaveFlag field ("New" or "Edit") and the Flag field pick FillItemGV's
 * branch: "N" appends a line and "E" overwrites the current one. btnSave_Click runs its checks in
 * a fixed order, calls Set_DataObject, checks ObjInvoice and hands it to Save_Agency. On success
 * it clears the form, rebuilds the grid columns and may call Direct_Print_AfterSave with the
 * returned id. Every method catches its own exceptions, shows and logs them, and returns normally.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using Weldano;
using ABM6_Item;
using ABM6_Invoice;
using LorraTor;




namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyFoldNew : Form
    {
        #region Fill Combo

        /// <summary>
        /// Rebuilds cmbUnit from every unit the unit data layer returns, selecting the unit whose
        /// id equals Program.oGlobal.PcsUnit and falling back to the first entry when none matched;
        /// with an empty list the items stay cleared and no unit is chosen here.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> listObjUnitMaster = new List<UnitMaster>();
                listObjUnitMaster = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();
                if (listObjUnitMaster.Count > 0)
                {
                    for (int i = 0; i < listObjUnitMaster.Count; i++)
                    {
                        // Each entry carries the unit name as text and the unit id as value;
                        // FillItemGV later reads both back from SelectedItem into grid columns 6
                        // and 7.
                        cmbUnit.Items.Add(new AmisysItem(listObjUnitMaster[i].Unit__UM_Unit.ToString(), listObjUnitMaster[i].UnitID__UM_Id));
                        // The test runs for every unit, so if more than one id matched, the last
                        // match would win.
                        if (Program.oGlobal.PcsUnit == listObjUnitMaster[i].UnitID__UM_Id)
                        {
                            cmbUnit.Text = listObjUnitMaster[i].Unit__UM_Unit.ToString();
                        }
                    }
                    // Only reached when the list had at least one unit, so Items[0] exists here.
                    if (cmbUnit.Text == "")
                    {
                        cmbUnit.Text = cmbUnit.Items[0].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                // Shared error pattern used in every method: the message joins the form name, the
                // running method's name found by reflection, the exception message and its source;
                // it is shown, written to the exception log, and the method then returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbGroup with a leading "--ALL--" entry of value 0 followed by the groups returned
        /// by comboItemGrp, and always selects that leading entry, so a group is chosen after this
        /// runs.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> listObjItemGroup = new List<ItemGroup>();
                listObjItemGroup = Program.ObjItemDL.comboItemGrp("G", "");
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (listObjItemGroup.Count > 0)
                {
                    for (int i = 0; i < listObjItemGroup.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(listObjItemGroup[i].Name__IM_ItemName.ToString(), listObjItemGroup[i].Id__IM_ItemId));
                    }
                }
                // Items[0] is always present because "--ALL--" is added before the loop, even when
                // no group came back.
                cmbGroup.Text = cmbGroup.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Places the alstItem popup at a fixed offset from gbWork and loads it with the items
        /// returned for the group chosen in cmbGroup; when "--ALL--" is chosen the group number
        /// passed to comboItem is 0.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 190;
                alstItem.Y_Axis = gbWork.Location.Y + 200;
                alstItem.W_Width = 300;
                alstItem.H_Height = 320;

                ABM6_Item.Item objItem = new ABM6_Item.Item();
                AmisysItem SelGroup = new AmisysItem();
                // The cast relies on cmbGroup holding AmisysItem entries, as Fill_ComboItemGrp
                // adds them; a null selection would throw on the next line and be reported by the
                // catch block.
                SelGroup = (AmisysItem)cmbGroup.SelectedItem;
                objItem.GroupNo__IM_GrpNo = Convert.ToInt32(SelGroup.Value);

                List<ABM6_Item.Item> listItem = new List<ABM6_Item.Item>();
                listItem = Program.ObjItemDL.comboItem(objItem.GroupNo__IM_GrpNo, "I");

                List<AmisysItem> AmisysCollection = new List<AmisysItem>();
                for (int i = 0; i < listItem.Count; i++)
                {
                    // The item's unit id is kept on each popup entry alongside its name and id.
                    AmisysCollection.Add(new AmisysItem(listItem[i].Name__IM_ItemName, listItem[i].Id__IM_ItemId,"",listItem[i].UnitId__IM_UnitId));
                }
                alstItem.Items = AmisysCollection;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Closes the form; pending grid lines and entry fields are not saved by this handler.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {


            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Add Item To Grid In Edit Mode

        /// <summary>
        /// Writes the entry controls into one grid row. Column 0 holds a 1-based serial, 1 and 2
        /// the group id and name, 3 and 4 the item id and name, 5 the quantity as typed, 6 and 7
        /// the unit id and name, 8 the rate as a double and 10 the amount; column 9 is not written
        /// here. Flag "N" appends a row after checking the item is not already listed. Flag "E"
        /// overwrites the row being edited and then sets Flag back to "N".
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int r, i;
                AmisysItem SelGroup = new AmisysItem();
                AmisysItem SelItem = new AmisysItem();
                AmisysItem SelUnit = new AmisysItem();
                double dQty;
                double dRate;
                double dAmt;

                if (SaveFlag == "New")
                {
                    // The empty-selection check runs only when SaveFlag is "New"; the "Edit"
                    // branch below goes straight to the duplicate scan.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    if (Flag == "N")
                    {
                        r = dataGridView1.Rows.Count;
        
                        SelItem = alstItem.SelectedItem;
                        // Column 3 of every existing row is parsed as an int and compared to the
                        // selected item's value, so an item already in the grid is refused; a row
                        // whose column 3 is empty or non-numeric would make int.Parse throw.
                        for (i = 0; i < r; i++)
                        {
       
                            int itemid = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (itemid == SelItem.Value)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        // Quantity is checked only after the duplicate scan; for example "0" or
                        // "-2" stops here, while "abc" throws and goes to the catch block before
                        // anything is written.
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Quantity Must be greater then zero","Message",MessageBoxButtons.OK,MessageBoxIcon.Warning);
                            return;
                        }

                        r = dataGridView1.Rows.Count;
                        // r is the row count before the add, so a row is accepted while the grid
                        // holds 0 to 22 rows and refused once it holds 23; the new row's index
                        // equals that count.
                        if (r > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // The serial is index plus one, for example index 4 gets 5; the "E"
                            // branch relies on this to find the row again.
                            dataGridView1[0, r].Value = r + 1;
                            SelGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, r].Value = SelGroup.Value.ToString();
                            dataGridView1[2, r].Value = SelGroup.Text.ToString();

                            SelItem = alstItem.SelectedItem;
                            dataGridView1[3, r].Value = SelItem.Value.ToString();
                            dataGridView1[4, r].Value = SelItem.Text.ToString();

                            dataGridView1[5, r].Value = txtQty.Text.ToString();

                            SelUnit = (AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, r].Value = SelUnit.Value.ToString();
                            dataGridView1[7, r].Value = SelUnit.Text.ToString();

                            dataGridView1[8, r].Value = Convert.ToDouble(txtRate.Text);
                            
                            dQty =Convert.ToDouble(txtQty.Text);
                            dRate = Convert.ToDouble(txtRate.Text);
                            // Amount is quantity times rate, for example 2.5 × 40.00 gives 100; it
                            // is stored as a double and not rounded here.
                            dAmt = dQty * dRate;

                            dataGridView1[10, r].Value = dAmt;

                        }

                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Quantity Must be greater then zero");
                            return;
                        }

                        // The row to overwrite is found from the serial in column 0 of the current
                        // row minus one, not from CurrentRow.Index directly, so serials must still
                        // match row positions; a null CurrentRow throws.
                        r = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        r = r - 1;
                        if (r > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, r].Value = r + 1;
                            SelGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, r].Value = SelGroup.Value.ToString();
                            dataGridView1[2, r].Value = SelGroup.Text.ToString();

                            SelItem = alstItem.SelectedItem;
                            dataGridView1[3, r].Value = SelItem.Value.ToString();
                            dataGridView1[4, r].Value = SelItem.Text.ToString();

                            dataGridView1[5, r].Value = txtQty.Text.ToString();

                            SelUnit = (AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, r].Value = SelUnit.Value.ToString();
                            dataGridView1[7, r].Value = SelUnit.Text.ToString();

                            dataGridView1[8, r].Value = Convert.ToDouble(txtRate.Text);

                            dQty = Convert.ToDouble(txtQty.Text);
                            dRate = Convert.ToDouble(txtRate.Text);
                            dAmt = dQty * dRate;

                            dataGridView1[10, r].Value = dAmt;

                            // Resetting Flag makes the next call append again unless the caller
                            // sets "E" once more.
                            Flag = "N";
                        }

                    }
                }

                // Follows the same steps as the "New" branch with shorter messages; a call with
                // any other SaveFlag value leaves the grid unchanged.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        r = dataGridView1.Rows.Count;

                        SelItem = alstItem.SelectedItem;
                        for (i = 0; i < r; i++)
                        {

                            int itemid = int.Parse(dataGridView1[3, i].Value.ToString());
                            if (itemid == SelItem.Value)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                        }

                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Quantity Must be greater then zero");
                            return;
                        }

                        r = dataGridView1.Rows.Count;
                        if (r > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, r].Value = r + 1;
                            SelGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, r].Value = SelGroup.Value.ToString();
                            dataGridView1[2, r].Value = SelGroup.Text.ToString();

                            SelItem = alstItem.SelectedItem;
                            dataGridView1[3, r].Value = SelItem.Value.ToString();
                            dataGridView1[4, r].Value = SelItem.Text.ToString();

                            dataGridView1[5, r].Value = txtQty.Text.ToString();

                            SelUnit = (AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, r].Value = SelUnit.Value.ToString();
                            dataGridView1[7, r].Value = SelUnit.Text.ToString();

                            dataGridView1[8, r].Value = Convert.ToDouble(txtRate.Text);

                            dQty = Convert.ToDouble(txtQty.Text);
                            dRate = Convert.ToDouble(txtRate.Text);
                            dAmt = dQty * dRate;

                            dataGridView1[10, r].Value = dAmt;

                        }

                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {
                            MessageBox.Show("Quantity Must be greater then zero");
                            return;
                        }

                        r = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        r = r - 1;
                        if (r > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0, r].Value = r + 1;
                            SelGroup = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, r].Value = SelGroup.Value.ToString();
                            dataGridView1[2, r].Value = SelGroup.Text.ToString();

                            // This overwrite path takes the item id and name from alstItem.SelId
                            // and SelText instead of from SelectedItem as the other branches do.
                            dataGridView1[3, r].Value = alstItem.SelId;
                            dataGridView1[4, r].Value = alstItem.SelText;

                            dataGridView1[5, r].Value = txtQty.Text.ToString();

                            SelUnit = (AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, r].Value = SelUnit.Value.ToString();
                            dataGridView1[7, r].Value = SelUnit.Text.ToString();

                            dataGridView1[8, r].Value = Convert.ToDouble(txtRate.Text);

                            dQty = Convert.ToDouble(txtQty.Text);
                            dRate = Convert.ToDouble(txtRate.Text);
                            dAmt = dQty * dRate;

                            dataGridView1[10, r].Value = dAmt;

                            Flag = "N";
                        }

                    }
                }




            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Adding a line is delegated entirely to SetAddItemNew.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {

                SetAddItemNew();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Clear GridTextboxes/ Clear All Record

        /// <summary>
        /// Resets the item entry controls for the next line: Introw goes to -1, quantity to "1.00"
        /// and rate to "0.00", the item picker is cleared, and focus moves to cmbGroup.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                Introw = -1;

                txtQty.Text = "1.00";
                txtFold.Text = "";
                txtCut.Text = "";
                alstItem.Clear();
                cmbGroup.Focus();
                txtRate.Text = "0.00";
                txtBale.Text = "";
                txtChartNo.Text = "";
                // Refilling cmbUnit also puts the unit selection back to Program.oGlobal.PcsUnit
                // or the first unit, as Fill_ComboUnit does.
                Fill_ComboUnit();
                txtItemRemarks.Text = "";
                // The PCS/MTRS choice is rebuilt each time and reset to "PCS".
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the whole form for a new invoice. AmiTheme.ClearFormControls runs first, then the
        /// party, agent and transport pickers and text fields are emptied one by one. The rate
        /// label and TCS settings are restored, and Clear_GridTextBoxes resets the entry line. Grid
        /// rows are not touched here; btnSave_Click clears them separately.
        /// </summary>
        public void Clear()
        {
            try
            {
            
                AmiTheme.ClearFormControls(this);

                alstCustParty.Clear();
                alstCustomer1.Clear();
                alstSupplierParty.Clear();
                alstSupplier1.Clear();
                // The agent picker is reset through SelId and SelText rather than through Clear.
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
                // The SubTotal key in the "InvoiceAgencyNew" section of the company INI picks the
                // label; a missing key reads as "F" and gives "Rate", any other value gives
                // "SubTotal".
                if ("F" == ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "SubTotal", "F"))
                {
                    lblrate.Text = "Rate";
                }
                else
                {
                    lblrate.Text = "SubTotal";
                }
                // The TCS percent is taken again from the global settings, and the TCS choice
                // defaults to "No" at index 1.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion



        /// <summary>
        /// Runs on every edit of txtInvNo and rebuilds the displayed invoice number. An empty box
        /// counts as 0, the number is turned into text by GetInvoiceNumber, and a non-empty prefix
        /// is appended after " - ". For example, if GetInvoiceNumber returned "15" and the prefix
        /// were "A", txtInvoiceNo would show "15 - A". A non-numeric entry throws, and the catch
        /// shows a message box for that keystroke.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int IntInvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    IntInvNo = Convert.ToInt32(txtInvNo.Text);
                }
                string StrInvNo = Program.ObjInvoiceDL.GetInvoiceNumber(IntInvNo);
                if (txtprifix.Text!="")
                {
                    StrInvNo = StrInvNo + " - " + txtprifix.Text;
                }
                txtInvoiceNo.Text = StrInvNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Key Press Validation For Deciaml Numbers

        /// <summary>
        /// For KeyPress handlers of decimal fields: digits (codes 48 to 57) and backspace (8)
        /// always pass, and a dot (46) passes only while the text has no dot yet. Every other key
        /// is marked handled so it is not entered. For example, with "12.5" in the box a second "."
        /// is blocked, while with "12" it is accepted. The TextBox is passed by ref but only read.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        /// <summary>
        /// Validates and saves the invoice. Each failed check shows a warning, focuses a control
        /// and returns, in this order: visible and enabled dates, the customer, supplier and agent
        /// pickers, the customer reference, a duplicate invoice number, a duplicate reference, then
        /// transport details for out-station invoices. The "New" or "Edit" branch then saves
        /// ObjInvoice through Save_Agency. Once a branch finishes without returning, the form and
        /// grid are reset, the next bill number is loaded and printing may be offered.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                long ReturnId = 0;
                string MsgString= "";
                MsgString = "";
                // Each date is checked only when its picker is visible and enabled; MsgString is
                // emptied before each check, so the text shown comes from that date's own call.
                if (dtpChallanDate.Visible && dtpChallanDate.Enabled)
                {
                    if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref MsgString))
                    {
                        MessageBox.Show(MsgString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpChallanDate.Focus();
                        return;
                    }
                }

                MsgString = "";
                if (dtpInvoiceDate.Visible && dtpInvoiceDate.Enabled)
                {
                    if (!LorraTor.MyString.Validate_Date_License(dtpInvoiceDate.Value, ref MsgString))
                    {
                        MessageBox.Show(MsgString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpInvoiceDate.Focus();
                        return;
                    }
                }

                MsgString = "";
                if (dtpLrDate.Visible && dtpLrDate.Enabled)
                {
                    if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref MsgString))
                    {
                        MessageBox.Show(MsgString, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                }
              
                List<ABM6_Invoice.Defination.Invoice> ListOfInvoices = new List<ABM6_Invoice.Defination.Invoice>();
                //Validation
                if (alstCustomer1.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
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
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplierParty.Focus();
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
                long CustomerId =0;
                long SupplierId=0;
                string CustomerRefNo=  txtCustRefNo.Text.ToString();
                // txtInvNo must hold an integer here; an empty or non-numeric box throws and the
                // catch block reports it before any save.
                int BillNo = int.Parse(txtInvNo.Text.ToString());
                //Duplicate Validation
                bool IsDuplicate;
                // The invoice-number check takes the prefix and the number together and is given
                // GvEditId, as the reference check below is too.
                IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text,int.Parse(txtInvNo.Text.ToString()), GvEditId);
                if (IsDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtprifix.Focus();
                    return;
                }
                // The DuplicateNo key chooses which party the reference number is checked against:
                // "C" uses the customer only, "S" the supplier only, and anything else, including
                // the default "SC", uses both. The id that is not used stays 0.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "DuplicateNo", "SC") == "C")
                {
                    CustomerId = alstCustomer1.SelId;
                }
                else if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "DuplicateNo", "SC") == "S")
                {
                    SupplierId =  alstSupplier1.SelId;
                }
                else
                {
                    CustomerId = alstCustomer1.SelId;
                    SupplierId = alstSupplier1.SelId;
                }
                // The reference check also receives Program.CurrentYear along with the ids chosen
                // above.
                IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_Record(CustomerId, SupplierId, CustomerRefNo, Program.CurrentYear, GvEditId);
                if (IsDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }
                // Transport and L.R. number are required only when cmbStation reads exactly "Out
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

                if (SaveFlag == "New")
                {

                    // Set_DataObject runs before the item-count and amount checks, which then read
                    // InvoiceItemDetail and BillAmt__IM_BillAmt from ObjInvoice.
                    Set_DataObject();
                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }

                    // A bill amount of zero or below is refused even when item lines exist.
                    if (((ABM6_Invoice.BaseInvoice)ObjInvoice).BillAmt__IM_BillAmt <= 0)
                    {
                        MessageBox.Show("Can Not Save Zero Amount Bill");
                        return;
                    }

                    // A new invoice is saved with SaveFlag "New" and an empty WhereCondition.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    ReturnId = Program.ObjInvoiceDL.Save_Agency(ObjInvoice);

                    // A return value of 9 from Save_Agency that is not the invoice's own id is
                    // read here as "bill number already taken", so this check has to come before
                    // the ReturnId > 0 test below, which would otherwise report it as a success.
                    if (ReturnId == 9 && ReturnId != ObjInvoice.Id__IM_Id)
                    {
                        string strNo = "Bill No " + BillNo.ToString() + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement bill no from " + BillNo.ToString() + " to " + (BillNo + 1).ToString() + " ???";
                        // Choosing Yes puts BillNo + 1 into txtInvNo, which also refreshes
                        // txtInvoiceNo through txtInvNo_TextChanged. It then calls btnSave_Click
                        // again, so every check and the save repeat with the new number. For
                        // example, if bill 41 is taken it becomes 42, and if 42 is taken too the
                        // question is asked again. The outer call returns right after, so the code
                        // below runs only in the inner call.
                        switch (MessageBox.Show(strNo, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (BillNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }



                    // Any other positive id counts as saved: the form is cleared and the code
                    // continues to the reset and print steps below, while zero or a negative id
                    // stops here.
                    if (ReturnId > 0)
                    {
                        LogMessage = "Record Saved Succesfully.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear();

                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;

                    }
                    alstCustParty.Focus();
                }
                else if (SaveFlag == "Edit")
                {
                    // The current invoice id is copied into ItemId before Set_DataObject runs.
                    ItemId = Convert.ToInt64(((ABM6_Invoice.BaseInvoice)ObjInvoice).Id__IM_Id.ToString());
                    Set_DataObject();

                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbGroup.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "Edit";
                    // The update targets the stored invoice through a where condition built by
                    // concatenating its numeric IM_Id.
                    ObjInvoice.WhereCondition = "IM_Id=" + ((ABM6_Invoice.BaseInvoice)ObjInvoice).Id__IM_Id;
                    ReturnId = Program.ObjInvoiceDL.Save_Agency(ObjInvoice);
                    // Unlike the "New" branch, a taken bill number on update only shows a message;
                    // no renumbering is offered.
                    if (ReturnId == 9 && ReturnId != ObjInvoice.Id__IM_Id)
                    {
                        string strNo = "Bill No " + BillNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(strNo);
                        txtInvNo.Focus();
                        return;
                    }
                    if (ReturnId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Close();
                        Clear();

                    }
                    else if (ReturnId == 0)
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }
                // Shared tail after a save: the entry fields are reset, and txtInvNo gets the
                // number from GetInvNoTypeWise for the text now in txtprifix. The grid then loses
                // all rows and columns before AddColumns recreates the columns.
                Clear();
                BillNo = 0;
                BillNo = Program.ObjInvoiceDL.GetInvNoTypeWise(txtprifix.Text);
                txtInvNo.Text = BillNo.ToString();
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                AddColumns();
                string PrintFlag = "T";
                // The PrintFlag key defaults to "F", which skips the print question; any other
                // value asks the question and is passed on to Direct_Print_AfterSave together with
                // ReturnId.
                PrintFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintFlag", "F");
                if (PrintFlag != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print Invoice", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            Direct_Print_AfterSave(ReturnId, PrintFlag);

                            break;
                        case DialogResult.No:
                            break;
                        default:
                            break;
                    }
                }
                alstCustParty.Focus();
                // The end marker is logged only when the method gets this far; any earlier return
                // skips it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Direct Print After Save

        /// <summary>
        /// Prepares and prints the report for one saved invoice. Delete_rpt_invoice(0) is called
        /// first, then InsertData_FromInvoice_Torpt_invoiceAgency with Id and layer 'T'.
        /// "InvoiceD.Rpt" from Program.oGlobal.RptPath is then either sent straight to the printer
        /// or shown in a viewer, depending on chkPrintPreview. Both paths hand over
        /// Program.oGlobal.MacId as the first report parameter.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                int retval = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                char LayerNo = 'T';
                Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(Id, LayerNo);
                string strReportName = "";
                strReportName = "InvoiceD.Rpt";

                ABM_6.Reports.Master.rptViewerCustomer rview = new ABM_6.Reports.Master.rptViewerCustomer();
                rview.ReportName = strReportName.ToString();
                rview.ReportPath = Program.oGlobal.RptPath;
                rview.ParameterFieldCount = 3;

                // Param has ten slots and only the first, the MacId, is set; the direct print call
                // is given a parameter count of 3, matching ParameterFieldCount on the viewer.
                string[] Param = new string[10];
                Param[0] = Program.oGlobal.MacId.ToString();

                // With preview unchecked the report goes to the printer without showing the
                // viewer; with it checked the viewer receives MacId through item[0] and is shown.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, Param);
                    
                }
                else if (chkPrintPreview.Checked)
                {
                    rview.item[0] = Program.oGlobal.MacId.ToString();
                    rview.Show();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
