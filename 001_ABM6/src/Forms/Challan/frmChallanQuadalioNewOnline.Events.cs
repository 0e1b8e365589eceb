/*
 * Handles the events of the challan entry form. Later activations re-apply the theme, user rights
 * and focus, and on the first one the grid and combos are also set up. Enter in the form or the
 * customer list becomes a Tab. Buttons and key-downs on the transport, delivery, design and
 * remarks boxes open a modal frmList built from a keyword group, and the chosen item's Text is
 * written back into the box. Picking an item fills rate, design, unit and stock by a rule read
 * from the company ini; picking a sales type recomputes the prefix, invoice and bale numbers; and
 * leaving the item remarks can turn an entry such as "12x5" into a piece count. Each non-empty
 * method catches its own failures, stores the text in the shared LogMessage field and writes it to
 * the exception log, with a message box in all but the item-remarks leave handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace ABM_6.Forms.Challan
{
    public partial class frmChallanQuadalioNewOnline : Form
    {
        /// <summary>
        /// Starts true and is cleared during the first Activated pass; nothing in these handlers
        /// sets it back, so the one-time loads do not repeat for the life of this form instance.
        /// </summary>
        private bool blnFirstActivation = true;

        /// <summary>
        /// Columns and combos are loaded and the controls cleared on the first activation only,
        /// so a return to the form from a list or another window keeps the entry in progress.
        /// </summary>
        private void frmChallanQuadalioNewOnline_Activated(object sender, EventArgs e)
        {
            try
            {
                // Activated fires each time the form regains focus, so the theme, user rights,
                // cancel button, focus and total-box styling below are redone on every return, not
                // just the first.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // With CancelButton set, pressing Esc on the form triggers btnCancel's click.
                this.CancelButton = this.btnCancel;
                if (blnFirstActivation)
                {
                    // The flag is cleared before the four loads, so if one of them throws, the
                    // catch reports it once and later activations skip the whole block rather than
                    // retrying it.
                    blnFirstActivation = false;
                    AddColumns();
                    Fill_ComboItemGrp();
                    Clear_Controls();
                    fill_comboSales();
                }

                 // Sits outside the guard, so the print preview check box is refilled on every
                 // activation.
                 Fill_PrintPreview_CheckBox();
                // Only a SaveFlag of exactly "New" sends focus to the customer list; any other
                // value, null included, puts the cursor in the LR number box.
                if (this.SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }
                // These lines run after UserStatus, so on every activation txtTotal and txtP end
                // up enabled, editable, maroon and bold Calibri 10, whatever that call did to
                // them.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exc)
            {
                // Failures are shown and logged but not rethrown, so the handler stops at the
                // failing step and the form stays open with whatever was set before it; LogMessage
                // is a shared field overwritten by each failure.
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Focus_Function()
        {
            try
            {
                // Public, so other code can send the cursor back to the item list for the next
                // line of entry.
                this.alstItem.Focus();
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box goes in by reference together with the key event, so the rule for each
                // keystroke in pieces is decided inside KeyPressValidation; txtRate uses the same
                // routine.
                KeyPressValidation(ref this.txtPcs, e);
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

       
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // The button opens a modal pick list for the transport box, built fresh on each
                // click from the keyword list, so entries added elsewhere show up without
                // reopening the form.
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "Transport";
                f.intKeyNo = 12;
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                // Each keyword becomes an AmisysItem made from its KeyValue and GrpNo, the pair
                // handed to the list dialog through Myitems.
                lstkeyword = Program.ObjKeywordDL.FillList(12);  // For Transport
                List<Weldano.AmisysItem> itme = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    itme.Add(new Weldano.AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = itme;

                // The popup is placed 20 pixels right of txtTransport's Location, which is
                // measured within the box's parent container, and sized 320 by 350.
                f.X_Axis = this.txtTransport.Location.X + 20;
                f.Y_Axis = this.txtTransport.Location.Y;
                f.W_Width = 320;
                f.H_Height = 350;
                // ShowDialog blocks until the list closes, so the SelItem read below sees the
                // final choice.
                f.ShowDialog();

                Weldano.AmisysItem SelItem = f.SelItem;
                // The selected item's Text replaces the box content outright; unlike the delivery
                // and design key-down lookups, there is no fallback to the earlier text.
                txtTransport.Text = SelItem.Text;
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as the transport button, but over keyword group 11 and anchored to
                // txtDeliveryAt.
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "DeliveryAt";
                f.intKeyNo = 11;
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(11);  // For Delivery At
                List<Weldano.AmisysItem> itme = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    itme.Add(new Weldano.AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = itme;

                f.X_Axis = this.txtDeliveryAt.Location.X + 20;
                f.Y_Axis = this.txtDeliveryAt.Location.Y;
                f.W_Width = 320;
                f.H_Height = 350;
                f.ShowDialog();

                Weldano.AmisysItem SelItem = f.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all on entry lets a typed value replace the old one instead of being
                // appended to it; the other Enter handlers below do the same for their own boxes.
                this.txtPcs.SelectAll();
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtRate.SelectAll();
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtItemRemarks.SelectAll();
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtChallanNo.SelectAll();
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtLrNo.SelectAll();
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtNoOfBales.SelectAll();
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void frmChallanQuadalioNewOnline_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter ('\r') is turned into a Tab so the cursor moves to the next control in tab
                // order; the form sees keystrokes ahead of its controls only when KeyPreview is
                // on.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The same Enter-to-Tab runs on the customer list itself, so it advances even when
                // the form does not preview keys.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstItem_ShowList()
        {
            try
            {
                // The list is placed at fixed offsets from gbWork, 120 to the right and 290 down.
                alstItem.X_Axis = gbWork.Location.X + 120;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                // The group comes from the Value of cmbGroup's selected AmisysItem, as a string;
                // with nothing selected the cast gives null, the Value read throws, and the catch
                // reports it before the company and search flag are set.
                alstItem.GrpNo = ((Weldano.AmisysItem)this.cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // ItemFilter is read from the Common section of the company ini on each call, with
                // the text "false" used when the key is missing, so edits to the file apply the
                // next time this runs.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Cell entry decides whether the grid may be edited: the whole grid is locked
                // first and unlocked only for one narrow row-and-column case.
                DataGridViewCell CurrentCell = dataGridView1.CurrentCell;
                int No_of_Recs = dataGridView1.Rows.Count;
                int ColIndex = CurrentCell.ColumnIndex;
                int RowIndex = CurrentCell.RowIndex;
                // With no rows, or a null in column 10 of the current row, the method leaves
                // before touching ReadOnly, so the grid keeps whatever state the previous cell
                // entry left.
                if (this.dataGridView1.Rows.Count == 0 || this.dataGridView1[10, RowIndex].Value == null)
                {
                    return;
                }
                this.dataGridView1.ReadOnly = true;
                // The last row (index Count - 1) skips the test and stays read-only: with 5 rows,
                // entering row 4 keeps the grid locked, while rows 0 to 3 are checked.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    if (this.dataGridView1[10, e.RowIndex].Value != null && this.dataGridView1[10, e.RowIndex].Value.ToString() != string.Empty)
                    {
                        // Only rows whose column 10 holds exactly "I" can be unlocked; any other
                        // marker, or an empty string, returns with the grid read-only.
                        if (this.dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            // Within an "I" row, only columns 0 and 28 unlock the grid; entering
                            // any other column falls through and leaves it read-only.
                            if (e.ColumnIndex == 28|| e.ColumnIndex == 0)
                            {


                                // Column 34 of the row gets a pink selection back colour and the
                                // entered cell a sea-green one; nothing here resets these styles,
                                // so they remain on those cells after the cursor leaves.
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                // ReadOnly applies to the whole grid, so while the cursor sits on
                                // column 0 or 28 of an "I" row every cell is editable, until the
                                // next cell entry locks the grid again.
                                dataGridView1.ReadOnly = false;
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
           
        }
        
        private void cmbGroup_Enter(object sender, EventArgs e)
        {
            
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Each key-down that reaches the box opens the transport list, so the value
                // normally comes from the list rather than from typing.
                string currText = txtTransport.Text.ToString();
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "Transport";
                f.intKeyNo = 12;
                // KeyValue 65 to 90 are the A to Z key codes; for those keys the key name, such as
                // "D", is handed to the list as InputText. Digits and other keys open the list
                // with no starting input.
                if ((e.KeyValue >= 65) & (e.KeyValue <= 90))
                {
                    f.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(12);  // For Transport
                List<Weldano.AmisysItem> itme = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    itme.Add(new Weldano.AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = itme;

                f.X_Axis = gbWork.Location.X + 120;
                f.Y_Axis = gbWork.Location.Y + 95;
                f.W_Width = 320;
                f.H_Height = 350;
                // Whether Enter opened the list is passed on through EnterKeyPressed; what the
                // dialog does with it is decided inside frmList.
                if (e.KeyCode == Keys.Return)
                    f.EnterKeyPressed = true;
                else
                    f.EnterKeyPressed = false;
                f.ShowDialog();
                Weldano.AmisysItem SelItem = f.SelItem;
                // The selection overwrites the box with no Tab afterward and no restoring of the
                // earlier text, unlike the delivery and design key-down lookups.
                this.txtTransport.Text = SelItem.Text;
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // SelectedItemId is written to the shared global before the check, so a SelId of
                // zero or less still replaces the global value, even though nothing else is
                // filled.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dt_inv = new DataTable();
                    // The rate rule comes from ItemRateType in the ChallanItemNewOnline section,
                    // "1" by default. "5", "2" and "4" take the account from the rate list,
                    // customer and agent, and prefer CRate over IM_SRate1. "6" picks by customer
                    // type, and "1" or any other value takes IM_SRate1.
                    string fillratetype = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNewOnline", "ItemRateType", "1");
                    // Acc_ID starts as the customer's SelId; rules "6", "1" and unrecognised
                    // values keep it.
                    long Acc_ID = alstCustomer.SelId;
                    if (fillratetype == "5")
                    {
                        // Rule "5" needs a rate list picked in cmbratelist: with none, the cast
                        // gives null, the Value read throws and the catch reports it with the rate
                        // unchanged.
                        Acc_ID = ((Weldano.AmisysItem)this.cmbratelist.SelectedItem).Value;
                        dt_inv = Program.ObjItemDL.ReadItemInvoice_dt(Acc_ID, alstItem.SelId);
                        // The loop reads row 0 on every pass, so the box ends up with the first
                        // row's rate; with no rows the loop is skipped and txtRate keeps its
                        // previous text.
                        for (int i = 0; i < dt_inv.Rows.Count; i++)
                        {
                            // CRate is used only when it parses above zero: a CRate of "125.5"
                            // puts 125.5 in the box, while "0" falls back to IM_SRate1. A blank or
                            // non-numeric CRate makes double.Parse throw, and design, unit and
                            // stock are then not filled.
                            if (double.Parse(dt_inv.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt_inv.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt_inv.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (fillratetype == "2")
                    {
                        Acc_ID = alstCustomer.SelId;
                        dt_inv = Program.ObjItemDL.ReadItemInvoice_dt(Acc_ID, alstItem.SelId);
                        for (int i = 0; i < dt_inv.Rows.Count; i++)
                        {
                            if (double.Parse(dt_inv.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt_inv.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt_inv.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (fillratetype == "4")
                    {
                        // Rule "4" looks up the rate by the agent's SelId instead of the
                        // customer's, with the same CRate preference.
                        Acc_ID = alstAgent.SelId;
                        dt_inv = Program.ObjItemDL.ReadItemInvoice_dt(Acc_ID, alstItem.SelId);
                        for (int i = 0; i < dt_inv.Rows.Count; i++)
                        {
                            if (double.Parse(dt_inv.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt_inv.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt_inv.Rows[0]["IM_SRate1"].ToString();
                            }
                        }

                    }
                    else if (fillratetype == "6")
                    {
                        dt_inv = Program.ObjItemDL.ReadItemInvoice_dt(Acc_ID, alstItem.SelId);
                        for (int i = 0; i < dt_inv.Rows.Count; i++)
                        {
                            // Rule "6" ignores CRate and goes by the exact text of cmbCustType:
                            // "WholeSale" takes IM_SRate1, and any other text, blank included,
                            // takes IM_SRate2.
                            if (cmbCustType.Text == "WholeSale")
                            {
                                txtRate.Text = dt_inv.Rows[0]["IM_SRate1"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt_inv.Rows[0]["IM_SRate2"].ToString();
                            }
                        }
                    }
                    else if (fillratetype == "1")
                    {
                        // Rule "1" and the fallback below read the same way: the first row's
                        // IM_SRate1 for the customer.
                        dt_inv = Program.ObjItemDL.ReadItemInvoice_dt(Acc_ID, alstItem.SelId);
                        for (int i = 0; i < dt_inv.Rows.Count; i++)
                        {
                            txtRate.Text = dt_inv.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt_inv = Program.ObjItemDL.ReadItemInvoice_dt(Acc_ID, alstItem.SelId);
                        for (int i = 0; i < dt_inv.Rows.Count; i++)
                        {
                            txtRate.Text = dt_inv.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    // Design, unit and stock are taken from the same first row whatever the rate
                    // rule was, and only after the rate has been set.
                    for (int i = 0; i < dt_inv.Rows.Count; i++)
                    {
                        // IM_Remark1 replaces anything already typed in txtDesign.
                        txtDesign.Text = dt_inv.Rows[0]["IM_Remark1"].ToString();
                        // The unit ids are compared as strings. An IM_UnitId equal to MtrsUnit
                        // selects the text of cmbPCSMtrs item 1, any other unit selects item 0, so
                        // the combo needs at least two entries for the metres case.
                        if (dt_inv.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {

                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        }
                        else
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                        }
                        txtStock.Text = dt_inv.Rows[0]["Stock"].ToString();
                    }
                }
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void alstHaste_ShowList()
        {
            try
            {
                // The account list is placed 640 right of and 20 below gbWork's location, sized
                // 300 by 350.
                alstHaste.X_Axis = gbWork.Location.X + 640;
                alstHaste.Y_Axis = gbWork.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                // The items are reloaded from the accounts of group GrpHaste on each call, so
                // accounts added elsewhere appear without reopening the form.
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The text before the dialog is kept so it can be put back if the list returns an
                // item with empty Text.
                string currText = txtDesign.Text.ToString();
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "Design No";
                f.intKeyNo = 15;
                if ((e.KeyValue >= 65) & (e.KeyValue <= 90))
                {
                    f.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(15);  // For Design
                List<Weldano.AmisysItem> itme = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    itme.Add(new Weldano.AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = itme;

                // This list is anchored 310 right of and 180 below gbWork, and is smaller than the
                // transport and delivery lists at 250 by 300.
                f.X_Axis = gbWork.Location.X + 310;
                f.Y_Axis = gbWork.Location.Y + 180;
                f.W_Width = 250;
                f.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    f.EnterKeyPressed = true;
                else
                    f.EnterKeyPressed = false;
                f.ShowDialog();

                Weldano.AmisysItem SelItem = f.SelItem;
                this.txtDesign.Text = SelItem.Text;
                // The Tab moves focus past txtDesign once a choice is made, so one keystroke both
                // picks and advances.
                SendKeys.Send("{TAB}");
                // An empty choice restores the earlier text: a box holding "A12" still holds "A12"
                // when the returned item's Text is empty.
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = currText.ToString();
                }
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change of sales type recomputes the prefix, invoice and bale numbers
                // through Get_InvNo.
                Get_InvNo();
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Get_InvNo()
        {
            try
            {
                // Text2 of the selected sales item is the prefix. With no selection the cast gives
                // null and the Text2 read throws, leaving all four boxes as they were.
                String sales_Code = ((Weldano.AmisysItem)cmbSales.SelectedItem).Text2.ToString();
                this.txtPrefix.Text = sales_Code;
                string InvPrefix = txtPrefix.Text;
                // The data layer's number for this prefix goes into txtInvNo and is parsed back
                // with Convert.ToInt32. A non-numeric or out-of-range value throws after txtPrefix
                // and txtInvNo are set, but before the invoice and bale boxes change.
                this.txtInvNo.Text = Convert.ToString(this.ObjChallanDL.GetInvNoTypeWise(InvPrefix));
                int invNo = Convert.ToInt32(this.txtInvNo.Text.ToString());
                // GetInvoiceNumber turns that number into the invoice text, and the bale number
                // box is given the same text, so both start out equal.
                this.txtInvoiceNo.Text = this.ObjChallanDL.GetInvoiceNumber(invNo);
                this.txtBaleNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
       
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The earlier text is kept so an empty selection can be undone after the dialog
                // closes.
                string currText = txtDeliveryAt.Text.ToString();
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "DeliveryAt";
                f.intKeyNo = 11;
                if ((e.KeyValue >= 65) & (e.KeyValue <= 90))
                {
                    f.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(11);  // For Delivery At
                List<Weldano.AmisysItem> itme = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    itme.Add(new Weldano.AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                }
                f.Myitems = itme;

                // The delivery list is anchored 650 right of and 40 below gbWork and sized 300 by
                // 350, unlike the button lookup, which places it beside txtDeliveryAt.
                f.X_Axis = gbWork.Location.X + 650;
                f.Y_Axis = gbWork.Location.Y + 40;
                f.W_Width = 300;
                f.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    f.EnterKeyPressed = true;
                else
                    f.EnterKeyPressed = false;
                f.ShowDialog();

                Weldano.AmisysItem SelItem = f.SelItem;
                this.txtDeliveryAt.Text = SelItem.Text;
                // After the pick, Tab moves on and an empty result restores the earlier delivery
                // text, the same way as the design lookup.
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = currText.ToString();
                }
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        

        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The list opens only when Remarks1 in the SalesInvoiceNew section of the company
                // ini is exactly "T"; otherwise, including when the key is missing and "F" is
                // used, the handler returns and the key is left to the box.
                string currText = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (currText == "T")
                {
                    ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                    // Keyword group 16 feeds this list, the same group txtRemarks reads, so both
                    // remark boxes are filled from the same entries.
                    f.strKeyCode = "Remarks2";
                    f.intKeyNo = 16;
                    if ((e.KeyValue >= 65) & (e.KeyValue <= 90))
                    {
                        f.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                    lstkeyword = Program.ObjKeywordDL.FillList(16);  // For Remarks2
                    List<Weldano.AmisysItem> itme = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < lstkeyword.Count; i++)
                    {
                        itme.Add(new Weldano.AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                    }
                    f.Myitems = itme;

                    // The position is fixed at 195 and 0 rather than offset from gbWork, and
                    // EnterKeyPressed is not set, so the dialog keeps its own default for it.
                    f.X_Axis = 195;
                    f.Y_Axis = 0;
                    f.W_Width = 300;
                    f.H_Height = 350;
                    f.ShowDialog();

                    Weldano.AmisysItem SelItem = f.SelItem;
                    // There is no restore of the earlier text here, so an item with empty Text
                    // blanks the box before the Tab moves on.
                    this.txtTranRemarks.Text = SelItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                    return;
                }
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The gate here is Remarks2, while the box filled is txtRemarks. The list is loaded from
        /// keyword 16, the group intKeyNo names.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The ini is re-read on every key-down, so changing Remarks2 in the file changes
                // this box's behaviour without reopening the form.
                string currText = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (currText == "T")
                {
                    ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                    f.strKeyCode = "Remarks";
                    f.intKeyNo = 16;
                    if ((e.KeyValue >= 65) & (e.KeyValue <= 90))
                    {
                        f.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> lstkeyword = new List<ABM6_Item.Keyword>();
                    lstkeyword = Program.ObjKeywordDL.FillList(16);  // For Remarks
                    List<Weldano.AmisysItem> itme = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < lstkeyword.Count; i++)
                    {
                        itme.Add(new Weldano.AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, lstkeyword[i].GrpNo__Z_GrpNo));
                    }
                    f.Myitems = itme;

                    f.X_Axis = 195;
                    f.Y_Axis = 0;
                    f.W_Width = 300;
                    f.H_Height = 350;
                    f.ShowDialog();

                    Weldano.AmisysItem SelItem = f.SelItem;
                    // The selection overwrites txtRemarks, a blank included, and the Tab then
                    // moves focus on.
                    this.txtRemarks.Text = SelItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                    return;
                }
            }
            catch (Exception exc)
            {
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                // When focus leaves, a remark made of two integers joined by '*', '/', 'X' or 'x'
                // sets txtPcs to their product; text with none of these leaves txtPcs untouched.
                string Rate = txtItemRemarks.Text;
                if (Rate.Contains('X') || Rate.Contains('x') || Rate.Contains('*') || Rate.Contains('/'))
                {
                    int resultIndex = 0;
                    int Length = Rate.Length;
                    // The operator is chosen by priority, '*' first, then '/', 'X' and 'x', each
                    // at its first occurrence: "3x4*2" splits at '*' into "3x4" and "2", and the
                    // left part then fails to parse.
                    if (Rate.Contains('*'))
                    {
                        resultIndex = Rate.IndexOf('*');
                    }
                    else
                    if (Rate.Contains('/'))
                    {
                        resultIndex = Rate.IndexOf('/');
                    }
                    else
                    if (Rate.Contains('X'))
                    {
                        resultIndex = Rate.IndexOf('X');
                    }
                    else
                    if (Rate.Contains('x'))
                    {
                        resultIndex = Rate.IndexOf('x');
                    }
                    int x = 0, y = 0;
                    // The integer before the operator becomes x and the one after it becomes y.
                    // "12X5" gives 12 and 5, so txtPcs becomes "60", and "4/3" is multiplied the
                    // same way to 12.
                    x = int.Parse(Rate.Substring(0, resultIndex).ToString());
                    // int.Parse accepts surrounding spaces, so "12 x 5" still gives 60. An empty
                    // side, as in "*5", or a decimal such as "2.5*4" throws, and txtPcs keeps its
                    // value.
                    y = int.Parse(Rate.Substring(resultIndex + 1, Length - (resultIndex + 1)).ToString());
                    txtPcs.Text = (x * y).ToString();
                }
               
            }
            catch (Exception exc)
            {
                // This catch only logs: a malformed remark leaves txtPcs as it was, with no
                // message box, so moving focus out of the box is not interrupted.
                LogMessage = ("Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
