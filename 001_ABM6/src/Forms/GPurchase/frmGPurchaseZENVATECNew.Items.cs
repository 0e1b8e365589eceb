/*
 * Handles a purchase invoice entry form: it filters numeric key presses, fills supplier defaults
 * and credit and TCS details when a supplier is picked, adds the entered item to the invoice grid
 * as one row per colour, and loads a saved invoice back into the form for editing. Supplier
 * selection feeds the item entry through shared fields: Discount becomes the default discount in
 * txtDiscper, and a change of GST state code rebuilds the grid through AddColumns. SetAddItemNew
 * writes rows, then calls PurchaseGridCalculate_GST and reads the totals from the last grid row.
 * Flag ("N" for a new row) and IntRow (-1 when no row is being edited) choose between inserting
 * and overwriting; Clear_GridTextBoxes resets IntRow and the entry fields after each add.
 * blnGridChanged is held false while the grid is rebuilt or written and set true afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Drawing.Printing;
using ClassLibrary1;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseZENVATECNew : Form
    {
        #region ValidationMethods
        /// <summary>
        /// This method will normalizes KeyPress operation on any TextBox
        /// </summary>
        /// <param name="t">TextBox Object</param>
        /// <param name="e">KeyPressEventArgs</param>
        public void KeyPressValidation( ref TextBox t, KeyPressEventArgs e)
        {
            // Allows only digits (key codes 48–57) and backspace (8); the period (46) is accepted
            // only while the text has no period yet, so at most one decimal point can be typed.
            try
            {
                // Once a period is present a second one is rejected, e.g. with "12.5" in the box,
                // typing '.' is dropped while '7' is accepted.
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8)) 
                    {
                        // Setting Handled to true stops the character from reaching the TextBox.
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46)) 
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
                // Each catch in this file builds the same message from the form name, the method
                // name, the exception message and its source, shows it to the user and writes it
                // to the exception log; the method then ends without rethrowing.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        #endregion
        #region FormEvents
        /// <summary>
        /// This event will handle all OnFormLoad event
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void frmGPurchaseZENVATECNew_Load(object sender, EventArgs e)
        {
            try
            {
                // The start entry goes through WriteFormLog and the end entry through WriteLog.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Focus starts on the supplier list, because picking a supplier fills the defaults
                // that the rest of the entry uses.
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region CustomerMethod
        /// <summary>
        /// This method will set property for Customer Obbenix
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                // Places the supplier pop-up list 125 and 90 pixels from the gbWork group box
                // origin and limits it to the account group number held in GrpSupplier.
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y+90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This event will handle event on Customer Selection Changed event
        /// </summary>
        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The chosen supplier id is published to the global state before any other step,
                // so it is set even if a later step throws.
                Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;

                
                // The TCS combo first gets its second item as a default; it is replaced by Yes or
                // No further down when the supplier row is found, and this line needs at least two
                // items in the combo.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                   
                // Clearing the entry fields also sets txtDiscper to the previous supplier's
                // Discount; that text is overwritten below once the new Discount is read.
                Clear_GridTextBoxes();
                // A SelId of 0 or less means no supplier, so only the HSN handler at the end runs.
                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dta = new DataTable();
                    // Reads the supplier account row for this id with the "P" flag into dta; only
                    // row 0 is used.
                    Program.ObjAccountDL.ReadAccountNew_salesamt_DataTable(alstcustomerNew.SelId, ref dta, "P");

                    if (dta.Rows.Count > 0)
                    {
                        // Credit days are copied here unconditionally and again below only when
                        // the column is non-blank.
                        txtpymtdays.Text = dta.Rows[0]["AD_CreditDays"].ToString();
                        // The agent is replaced only when AD_AgentId1 is non-blank; otherwise the
                        // current agent selection stays. A non-numeric value makes int.Parse throw
                        // and ends in the catch.
                        if (dta.Rows[0]["AD_AgentId1"] != null && dta.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dta.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dta.Rows[0]["SubAgent"].ToString();
                        }
                        txtTransport.Text = dta.Rows[0]["AD_Transport"].ToString();
                        txtDeliveryAt.Text = dta.Rows[0]["AD_DeliveryAt"].ToString();
                        // Agent commission is copied only when non-blank, so a blank column keeps
                        // whatever is in txtAgentComPer.
                        if (dta.Rows[0]["AD_Comm"] != null && dta.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dta.Rows[0]["AD_Comm"].ToString();
                        }

                        if (dta.Rows[0]["AD_CreditDays"] != null && dta.Rows[0]["AD_CreditDays"].ToString() != "")
                        {
                            txtpymtdays.Text = dta.Rows[0]["AD_CreditDays"].ToString();
                        }
                        // Discount, ClosingBal and CreaditLimit are reset to 0 first, so an empty
                        // column does not keep the value from the previous supplier.
                        Discount = 0; ClosingBal = 0; CreaditLimit = 0;
                        if (dta.Rows[0]["AD_Discount"] != null && dta.Rows[0]["AD_Discount"].ToString() != "")
                        {
                            Discount = Convert.ToDouble(dta.Rows[0]["AD_Discount"].ToString());
                        }

                        if (dta.Rows[0]["AB_Closing"] != null && dta.Rows[0]["AB_Closing"].ToString() != "")
                        {
                            ClosingBal = Convert.ToDouble(dta.Rows[0]["AB_Closing"].ToString());
                        }
                        if (dta.Rows[0]["AD_CreditLimit"] != null && dta.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            CreaditLimit = Convert.ToDouble(dta.Rows[0]["AD_CreditLimit"].ToString());
                        }

                        // The supplier's GST type goes into cmbRegisterd, which is later passed to
                        // PurchaseGridCalculate_GST to decide the tax split.
                        cmbRegisterd.Text = dta.Rows[0]["AD_GSTType"].ToString();

                        
                        txtDiscper.Text = Discount.ToString();
                        // The current state code is saved before it is overwritten, so the grid is
                        // rebuilt only when the state actually changes.
                        string StateCode;
                        StateCode = txtGStateCode.Text.ToString();
                        txtGStateCode.Text = dta.Rows[0]["AD_GStateCode"].ToString();
                        // With no GST state code on the account, Add and Save are disabled and the
                        // method returns early, skipping the credit check, TCS setup, turnover
                        // label and the HSN handler at the end.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        btnAdd.Enabled = true;
                        btnSave.Enabled = true;
                        // AddColumns clears every grid row, so switching between suppliers in
                        // different states discards items already entered; e.g. "24" to "27"
                        // rebuilds the grid, "24" to "24" keeps it.
                        if (txtGStateCode.Text != StateCode)
                        {
                            AddColumns();
                        }
                        // A credit limit of 0 means no limit. With a limit of 100000 and a closing
                        // balance of 120000 the warning is shown; it only informs and does not
                        // block entry.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string strerrormsg;
                                strerrormsg = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(strerrormsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                        // A blank AD_TCSPer counts as 0.
                        TcsPer = dta.Rows[0]["AD_TCSPer"].ToString().Trim() == "" ? 0 : Convert.ToDouble(dta.Rows[0]["AD_TCSPer"].ToString());
                        // A supplier TCS rate of 0, including a blank column, falls back to the
                        // global TcsPer.
                        if (TcsPer == 0)
                        {
                            TcsPer = Program.oGlobal.TcsPer;
                        }

                        double SalesAmt = Convert.ToDouble(dta.Rows[0]["salesamt"].ToString());

                        
                        // Only an exact "Y" gives "Yes"; any other value, blank included, gives
                        // "No".
                        if (dta.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                        {
                            cmbtcs.Text = "Yes";
                        }
                        else
                        {
                            cmbtcs.Text = "No";
                        }
                        

                        // Sales of 5000000 or more show the turnover in red, anything lower in
                        // blue; e.g. 4999999 is blue.
                        if (SalesAmt >= 5000000)
                        {
                            lblCustomerTurnover.ForeColor = Color.Red;
                        }
                        else
                        {
                            lblCustomerTurnover.ForeColor = Color.Blue;
                        }

                        lblCustomerTurnover.Text = SalesAmt.ToString();

                        // set_tcsper runs only after TcsPer and the TCS combo hold this supplier's
                        // values.
                        set_tcsper();
                        int RateListID = 0;
                        if (dta.Rows[0]["AD_RatelistId"] != null && dta.Rows[0]["AD_RatelistId"].ToString() != "")
                        {
                            RateListID = int.Parse(dta.Rows[0]["AD_RatelistId"].ToString());
                        }
                    }
                }
                // Runs after every path through this method except the early return for a missing
                // state code or an exception.
                alstHSNCode_SelIndexChanged();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion



        #region ItemMethods

        /// <summary>
        /// This method will fill all Units in combo
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                // Reloads the unit combo from all unit records; each entry keeps the unit text for
                // display and the unit id as its value, which SetAddItemNew reads from
                // SelectedItem.
                List<ABM6_Item.UnitMaster> lstitem = new List<ABM6_Item.UnitMaster>();
                lstitem = Program.ObjUnitMasterDL.ReadAll();
                cmbUnit.Items.Clear();

                // With no units the combo is left empty and nothing is selected.
                if (lstitem.Count > 0)
                {
                    for (int i = 0; i < lstitem.Count; i++)
                    {
                        cmbUnit.Items.Add(new Weldano.AmisysItem(lstitem[i].Unit__UM_Unit.ToString(), lstitem[i].UnitID__UM_Id));
                    }
                    // The first unit is selected after every reload, so a previous unit choice is
                    // not kept.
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
        #endregion
        #region Agent Controls

        /// <summary>
        /// This method will set property for Agent Obbenix
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                // Opens the agent pop-up 580 and 130 pixels from the gbWork origin at 420 by 350,
                // listing accounts from both the GrpAgent and GrpSupplierAgent groups, joined with
                // a comma.
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo =Program.oGlobal.GrpAgent.ToString()+","+Program.oGlobal.GrpSupplierAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ItemGroupMethods
        /// <summary>
        /// This method will fill all Group in combo
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ABM6_Item.ItemGroup> lstitemgrp = new List<ABM6_Item.ItemGroup>();
                // The "--ALL--" entry with value 0 is always added first, before the item groups.
                lstitemgrp = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                // "--ALL--" is selected only when at least one group is returned; with none, the
                // combo holds that one entry with no text selected.
                if (lstitemgrp.Count > 0)
                {
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                    for (int i = 0; i < lstitemgrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(lstitemgrp[i].Name__IM_ItemName.ToString(), lstitemgrp[i].Id__IM_ItemId));
                        // The combo index is i + 1 because "--ALL--" occupies index 0.
                        if (lstitemgrp[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            // The configured item group, when listed, replaces the "--ALL--"
                            // selection made before the loop.
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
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
        #endregion

        #region GridMethods
        /// <summary>
        /// This method will Add all Columns in GridView
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // blnGridChanged stays false while columns and rows are rebuilt and is set true
                // only at the end; an exception leaves it false.
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                // The layout named "PurchaseGInvoiceNew" supplies the columns and rows; the next
                // lines assume it produced at least two rows.
                Weldano.AmiGridView.SetGridViewInvoice_GST("PurchaseGInvoiceNew", ref dataGridView1);
                // Row 0 is hidden; SetAddItemNew starts counting item rows from 1 because of it.
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell ch = new DataGridViewCheckBoxCell();
                // With AllowUserToAddRows off, Count - 2 is the second-to-last row; its first cell
                // is swapped for a checkbox cell and ticked.
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = ch;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region ItemMethods

        /// <summary>
        /// This method will add the selected item to the grid
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {

                // A SelId of 0 means no item was chosen, so nothing is added.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }
                if (cmbPCSMtrs.Text.ToString().ToUpper() == "MTRS")
                {
                    if (txtMtrs.Text == "" || Convert.ToDouble(txtMtrs.Text.ToString()) <= 0)
                    {
                        DialogResult MsgBox1 = MessageBox.Show("Do You want to allow Zero Value In Mtrs ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (MsgBox1 != System.Windows.Forms.DialogResult.No)
                        {
                        }


                        else
                        {
                            txtMtrs.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    if (txtPcs.Text == "" || Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                    {
                        DialogResult MsgBox1 = MessageBox.Show("Do You want to allow Zero Value In PCS ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (MsgBox1 != System.Windows.Forms.DialogResult.No)
                        {
                        }
                        else
                        {
                            txtPcs.Focus();
                            return;
                        }
                    }
                }
                // The rate goes through the same blank-or-non-positive prompt, independent of the
                // unit mode.
                if (txtRate.Text == "" || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult MsgBox1 = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (MsgBox1 != System.Windows.Forms.DialogResult.No)
                    {
                    }
                    else
                    {
                        txtRate.Focus();
                        return;
                    }
                }

                int RowCount = 1;
                string strDup;
                strDup = "";
                int GridCount = dataGridView1.Rows.Count;
                // Looks for another item row (column 10 = "I") with the same item id in column 4,
                // skipping the row being edited (IntRow); the last 34 grid rows are not scanned.
                for (int Cnt = 0; Cnt < GridCount - 34; Cnt++)
                {
                    if (dataGridView1[10, Cnt].Value.ToString() == "I" && Cnt != IntRow)
                    {
                        if (dataGridView1[4, Cnt].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strDup = "T";
                        }
                    }
                }
                // A match only asks the user; answering Yes adds the item again.
                if (strDup.ToString() == "T")
                {
                    DialogResult MsgBox1 = MessageBox.Show("Do You want to allow Duplicate Item " , " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (MsgBox1 != System.Windows.Forms.DialogResult.No)
                    {
                    }
                    else
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // blnGridChanged is held false while rows are written, and set true before the
                // recalculation.
                blnGridChanged = false;
                // For a new row, the insert position is 1 plus the number of item rows, so it
                // follows the existing items; e.g. items in rows 1–3 give RowCount 4. In edit mode
                // writing starts at IntRow and no row is inserted.
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value.ToString() == "I")
                        {
                            RowCount = RowCount + 1;
                        }
                    }
                }
                else
                {
                    RowCount = IntRow;
                }
                string strColIdMulti, strColNameMulti;
                int intCommaPos, intNameCommaPos;
                string strOne, strColname;
                // Colour ids and names are parallel comma-separated lists; a trailing comma is
                // added so each pass of the loop takes one pair. E.g. ids "5,9" and names
                // "Red,Blue" become "5,9," and "Red,Blue,", giving two rows (5, Red) and (9,
                // Blue); empty lists still give one row with blank colour.
                strColIdMulti = txtColorId.Text.ToString();
                strColNameMulti = txtColor.Text.ToString();
                strColIdMulti = strColIdMulti + ",";
                strColNameMulti = strColNameMulti + ",";

                while (strColIdMulti.Contains(","))
                {
                    if (Flag == "N")
                    {
                        // Inserting at RowCount pushes the rows below it, including the trailing
                        // rows of the grid, down by one.
                        dataGridView1.Rows.Insert(RowCount, 1);
                    }
                    intCommaPos = strColIdMulti.IndexOf(',');
                    strOne = strColIdMulti.Substring(0, intCommaPos);
                    intNameCommaPos = strColNameMulti.IndexOf(',');
                    strColname = strColNameMulti.Substring(0, intNameCommaPos);


                    // Column 0 holds the row number; column 10 set to "I" marks the row as an item
                    // row, which the duplicate scan and the row count depend on.
                    dataGridView1[0, RowCount].Value = RowCount;
                    dataGridView1[1, RowCount].Value = 0;
                    dataGridView1[2, RowCount].Value = alstItem.SelGroupId.ToString();
                    dataGridView1[3, RowCount].Value = alstItem.SelGroup.ToString();
                    dataGridView1[4, RowCount].Value = alstItem.SelId;
                    dataGridView1[5, RowCount].Value = alstItem.SelText;
                    dataGridView1[7, RowCount].Value = txtGoDown.Text;
                    dataGridView1[18, RowCount].Value = txtRackNo.Text;
                    dataGridView1[6, RowCount].Value = txtDesign.Text;
                    dataGridView1[21, RowCount].Value = strColname;
                    dataGridView1[22, RowCount].Value = strOne;
                    dataGridView1[19, RowCount].Value = txtsize.Text.ToString();
                    dataGridView1[16, RowCount].Value = txtItemRemarks.Text;
                    dataGridView1[23, RowCount].Value = txtTrnasBaleNo.Text;
                    dataGridView1[10, RowCount].Value = "I";
                    dataGridView1[26, RowCount].Value = txtMtrs.Text.ToString();
                    dataGridView1[28, RowCount].Value = txtPcs.Text.ToString();
                    dataGridView1[29, RowCount].Value = txtMtrs.Text.ToString();
                    // Column 31 gets "P" only for an exact "PCS"; every other mode text stores
                    // "M".
                    if (cmbPCSMtrs.Text == "PCS")
                    {
                        dataGridView1[31, RowCount].Value = "P";
                    }
                    else
                    {
                        dataGridView1[31, RowCount].Value = "M";
                    }

                    // Column 8 takes the unit id and column 9 the unit text from the selected unit
                    // entry.
                    dataGridView1[8, RowCount].Value = ((Weldano.AmisysItem)cmbUnit.SelectedItem).Value.ToString();
                    dataGridView1[9, RowCount].Value = ((Weldano.AmisysItem)cmbUnit.SelectedItem).Text.ToString();
                    dataGridView1[33, RowCount].Value = txtPcs.Text.ToString();
                    dataGridView1[34, RowCount].Value = txtRate.Text;
                    dataGridView1[35, RowCount].Value = txtTotal1.Text.ToString();

                    dataGridView1[11, RowCount].Value = alstHSNCode.SelText;
                    dataGridView1[12, RowCount].Value = alstHSNCode.SelId;


                    // Column 40 keeps the discount text as typed, and column 41 the same text with
                    // "%" and "=" removed and trimmed; e.g. "5% " becomes "5".
                    string mysearch = txtDiscper.Text.ToString();
                    dataGridView1[40, RowCount].Value = mysearch.ToString();
                    mysearch = mysearch.Replace("%", string.Empty);
                    mysearch = mysearch.Replace("=", string.Empty);
                    dataGridView1[41, RowCount].Value = mysearch.Trim();
                    dataGridView1[42, RowCount].Value = txtDiscAmt.Text.ToString();
                    dataGridView1[45, RowCount].Value = txtTaxableAmt.Text.ToString();

                    dataGridView1[46, RowCount].Value = txtcgstper.Text.ToString();
                    dataGridView1[47, RowCount].Value = txtcgstAmt.Text.ToString();
                    dataGridView1[48, RowCount].Value = txtsgstper.Text.ToString();
                    dataGridView1[49, RowCount].Value = txtsgstAmt.Text.ToString();
                    dataGridView1[50, RowCount].Value = txtIgstPer.Text.ToString();
                    dataGridView1[51, RowCount].Value = txtigstAmt.Text.ToString();
                    dataGridView1[52, RowCount].Value = txtTotalGST.Text.ToString();
                    dataGridView1[55, RowCount].Value = txtNetAmt.Text.ToString();

                    // Drops the pair just used, so the loop stops once no comma is left in the id
                    // list.
                    strColIdMulti = strColIdMulti.Substring(intCommaPos + 1);
                    strColNameMulti = strColNameMulti.Substring(intNameCommaPos + 1);
                    RowCount = RowCount + 1;
                }
                // Leaves the current cell on the last row written.
                dataGridView1.CurrentCell = dataGridView1[0, RowCount - 1];
                blnGridChanged = true;
                // Recalculates the whole grid with the GST type and reverse charge flag, then
                // reads total pieces (column 28) and net amount (column 55) from the last row.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                // Resetting Flag, the button caption and the entry fields (which sets IntRow to
                // -1) makes the next add a new row again.
                Flag = "N";
                btnAdd.Text = "&Add";
                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This method will handles on Item Add click event
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
               // Reads AddItemFocus from the "Invoice" section of the company INI, defaulting to
               // "Group": "Item" focuses the item list, "Barcode" leaves focus unchanged, and any
               // other value focuses the group combo.
               string strFocus=INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
               if (strFocus == "Item")
               {
                   alstItem.Focus();
               }
               else if (strFocus == "Barcode")
               {
               }
               else
               {
                   cmbGroup.Focus();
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
        /// This mehod will clear all item controls
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // An IntRow of -1 means no grid row is being edited, so the duplicate scan in
                // SetAddItemNew compares against every scanned row.
                IntRow = -1;
                txtPcs.Text = "";
                alstItem.Clear();
                txtTrnasBaleNo.Text = "";
                txtRate.Text = "";
                txtItemRemarks.Text = "";
                txtDesign.Text = "";
                txtMtrs.Text = "";
               
                // The discount box is reset to the current supplier's discount rather than to
                // blank.
                txtDiscper.Text = Discount.ToString();
                
                
                 // The three GST percentage boxes are blanked for the next item.
                 txtcgstper.Text = "";
                    txtsgstper.Text ="";
                    txtIgstPer.Text ="";
                    txtsize.Text = "";
                    txtGoDown.Text = "";
                    
                
               
                txtColor.Text = "";
                txtColorId.Text = "";
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                // The PCS/MTRS choices are rebuilt on every clear; the default comes from
                // DefaultUnit in the "PurchaseGInvoiceNew" INI section, where "P" picks PCS and
                // any other value picks MTRS.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                string strDefUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "DefaultUnit", "P");
                if (strDefUnit == "P")
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();

                }
                // Reloading the units also puts the unit combo back on its first entry.
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region ReadUpdate
        /// <summary>
        /// This method will fill all Controls With Data
        /// </summary>
        /// <param name="Id">Unique Of Sales</param>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // Reads the saved invoice with this Id into ObjInvoice and copies its fields onto
                // the header controls before the grid is filled.
                ObjInvoice = ObjPurchaseDL.Read_Invoice(Id);
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                
                // EditDirectFlag is set to "T" only when challan ids are non-null, non-empty and
                // not "0"; it is not cleared here otherwise.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                {
                    EditDirectFlag = "T";

                }
                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId ;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;
                // Only "Cash" maps to "Cash Purchase"; every other value shows "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit=="Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
               else 
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                // Only the character 'Q' maps to "Qty"; any other flag shows "Rate".
                if (ObjInvoice.CommFlag__IM_CommFlag =='Q')
                {
                    cmbComm.Text = "Qty";
                }
               else 
                {
                    cmbComm.Text = "Rate";
                }
                
                strChallanId= ObjInvoice.ChallanId__IM_ChallanIds;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtBaleNo.Text  = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR date and order date are loaded only when their numbers are non-empty;
                // otherwise the pickers keep their current values.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }

                if (txtOrderNo.Text != "")
                {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtSuffix.Text  = ObjInvoice.Suffix__IM_Suffix.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                // Remarks3 carries the GST type into cmbRegisterd, which the grid recalculation
                // below uses.
                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();
                
                // Only an exact "T" ticks reverse charge.
                if (ObjInvoice.ReverseCharge__IM_ReverseCharge =="T")
                {
                    chkReverseCharge.Checked=true;
                }
                else
                {
                    chkReverseCharge.Checked = false;
                }

                // The grid is filled, TCS set and charges totalled before the GST recalculation,
                // which uses the GST type and reverse charge already set above.
                Fillgv(Id, ObjInvoice);
                set_tcsper();
                FillSetChargesAndTotal();
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                blnGridChanged = true;
                // A received amount above 0 reveals the received label and box with that amount.
                if (ObjInvoice.ReceivedAmount>0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();

                    
                }
                // The displayed total is the net amount from column 55 of the last grid row after
                // recalculation.
                txtTotal.Text= dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    // The supplier list is disabled when the invoice already has a received
                    // amount, so the supplier cannot be changed.
                    alstcustomerNew.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
       
    }
}
