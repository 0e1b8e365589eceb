/*
 * Event handlers for an invoice-entry form with a header area, a line-item grid and keyword lookup
 * dialogs. Most lookups follow one pattern: build an ABM_6.MDI.frmList, fill it with AmisysItem
 * pairs from Program.ObjKeywordDL.FillList for a keyword group number, place it relative to a
 * control, show it modally and copy SelItem.Text into a text box. Picking an item or an agent
 * pulls rate, HSN, unit or commission from the account and item data layers. Get_InvNo builds the
 * next invoice number from the selected sales account, tax type and, optionally, the date. Almost
 * every handler catches its own exceptions, builds LogMessage, shows it and writes it to the
 * exception log, so a failing step does not close the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using System.Drawing.Imaging;

using ABM6_Item;
using ClassLibrary1;
using System.Reflection;
using ABM_6.Forms.GPurchase;
using ABM6_Attendence;
using ExpandableGridView;
using LorraTor;
using ABM_6.Forms.Account;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRDressNew : Form
    {
        /// <summary>
        /// Guards the one-time setup block in the Activated handler. It is set before AddColumns
        /// and Clear_Controls run, so if either throws, the setup is not tried again on later
        /// activations. A new form instance is created on close, which starts again at false.
        /// </summary>
        private bool blnFirstActivationDone = false;

        #region Form Events 

        /// <summary>
        /// Activated is raised every time the form becomes active again, including after a modal
        /// lookup list closes, not only on first show. Column setup, clearing, the sales-account
        /// warning and the commission list run on the first activation only; the rest runs again
        /// on each activation.
        /// </summary>
        private void frmGPRDressNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme and user rights are applied again on each activation. The txtTotal and
                // txtP lines below run after UserStatus, so those two boxes end up enabled and
                // editable whatever UserStatus set for them.
                Weldano.AmiTheme2016.ApplyTheme((Form)this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Binding CancelButton makes the Esc key click btnCancel.
                CancelButton = btnCancel;
                if (!blnFirstActivationDone)
                {
                    blnFirstActivationDone = true;
                    AddColumns();
                    Clear_Controls();
                    // cmbSales is filled elsewhere. An empty list here only produces a message and
                    // the form stays open; Get_InvNo reads cmbSales.SelectedItem and goes to its
                    // catch if nothing is selected.
                    if (cmbSales.Items.Count == 0)
                    {
                        MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                    }
                    // "Rate" is the default commission basis.
                    cmbComm.Items.Clear();
                    cmbComm.Items.Add("Rate");
                    cmbComm.Items.Add("Qty");
                    // Index 0 is "Rate" because of the Add order above, so this selects Rate.
                    // Clearing the items first keeps the list at exactly two entries.
                    cmbComm.Text = cmbComm.Items[0].ToString();
                }
              
                 
                // Runs on every activation, so focus returns to the customer list each time the
                // form becomes active again.
                alstcustomerNew.Focus();
                txtTotal.Enabled = true;
               
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                txtP.Enabled = true;
               
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                // A new Font object is created and assigned on every activation, for both txtP and
                // txtTotal.
                txtP.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // The setting must equal "T" exactly; any other value, including an empty string
                // or lowercase "t", hides both godown controls.
                if (Program.oGlobal.ShowGodown =="T")
                {
                    lblGodown.Visible = true;
                    cmbGoDown.Visible = true;
                }
                else
                {
                    lblGodown.Visible = false;
                    cmbGoDown.Visible = false;
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Delegates to the shared KeyPressValidation filter, passing the box by ref. txtRate,
        /// txtAgentComPer, txtMtrs and the three GST percent boxes use the same call.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the transport lookup with keyword group 12 and copies the chosen entry into
        /// txtTransport. The same list is also opened from txtTransport_KeyDown; that route adds a
        /// typed-letter seed and moves focus on afterwards.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem nItem;
                ABM_6.MDI.frmList Ofrm = new ABM_6.MDI.frmList();
                Ofrm.strKeyCode = "Transport";
                Ofrm.Text = "Transport";
                Ofrm.intKeyNo = 12;
                List<ABM6_Item.Keyword> _Keyword = new List<ABM6_Item.Keyword>();
                _Keyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> _List = new List<AmisysItem>();
                // Each Keyword becomes an AmisysItem built from its KeyValue__Z_KeyValue and
                // GrpNo__Z_GrpNo, in the order FillList returns them.
                for (int i = 0; i < _Keyword.Count; i++)
                {
                    _List.Add(new AmisysItem(_Keyword[i].KeyValue__Z_KeyValue, _Keyword[i].GrpNo__Z_GrpNo));
                }
                Ofrm.Myitems = _List;

                // Location is in the coordinates of the text box's parent container. The list is
                // shifted 20 pixels right of the box and aligned with its top.
                Ofrm.X_Axis = txtTransport.Location.X + 20;
                Ofrm.Y_Axis = txtTransport.Location.Y;
                Ofrm.W_Width = 320;
                Ofrm.H_Height = 350;
                Ofrm.ShowDialog();
                // If reading the selection or its Text throws, the catch below shows and logs the
                // error and txtTransport keeps its old text.
                nItem = Ofrm.SelItem;
                txtTransport.Text = nItem.Text;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens a lookup on keyword group 11 for txtDeliveryAt. The key-down handler for the same
        /// box reads group 2 ("City"), so the button and the keyboard can offer different lists.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem OAmisysItem;
                ABM_6.MDI.frmList Ofrm = new ABM_6.MDI.frmList();
                Ofrm.strKeyCode = "DeliveryAt";
                Ofrm.intKeyNo = 11;
                List<ABM6_Item.Keyword> _Keyword = new List<ABM6_Item.Keyword>();
                _Keyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> _List = new List<AmisysItem>();
                for (int i = 0; i < _Keyword.Count; i++)
                {
                    _List.Add(new AmisysItem(_Keyword[i].KeyValue__Z_KeyValue, _Keyword[i].GrpNo__Z_GrpNo));
                }
                Ofrm.Myitems = _List;

                Ofrm.X_Axis = txtDeliveryAt.Location.X + 20;
                Ofrm.Y_Axis = txtDeliveryAt.Location.Y;
                Ofrm.W_Width = 320;
                Ofrm.H_Height = 350;
                Ofrm.ShowDialog();
                OAmisysItem = Ofrm.SelItem;
                txtDeliveryAt.Text = OAmisysItem.Text;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Selecting all text on entry means the first typed character replaces the whole value
        /// instead of being added to it. The Enter handlers below do the same for their own boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// <summary>
        /// Turns the Enter key (char 13) into a Tab so Enter moves focus to the next control in tab
        /// order. A form receives its child controls' keys here only when KeyPreview is on.
        /// e.Handled is not set, so the Enter character still reaches the focused control.
        /// </summary>
        private void frmGPRDressNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region ListItem Events 
        /// <summary>
        /// Prepares the item list before it is shown. Its position is offset from gbWork, and its
        /// group comes from the Value of the AmisysItem selected in cmbGroup. If cmbGroup has no
        /// selection, the cast yields null and reading Value throws into the catch.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // INIRead returns the default "false" when the key is absent. The value is passed
                // on as a string.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }

        #region dataGridView Events 
        /// <summary>
        /// Makes the grid read-only on entry to every cell and unlocks it only in three cases. The
        /// second-to-last row is editable in column 0. A row whose column 10 holds "I" is editable
        /// only in column 56. A row whose column 10 holds another non-empty code is editable only
        /// in column 34. The last row and rows with an empty column 10 stay read-only. Example with
        /// 5 rows: row 4 is locked, row 3 column 0 is editable, and row 1 marked "I" is editable
        /// only in column 56.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;

                // Rows.Count - 1 is the last grid row, which is excluded from all the unlocking
                // below.
                if (e.RowIndex != (dataGridView1.Rows.Count - 1))
                {
                    if (e.RowIndex == (dataGridView1.Rows.Count - 2) && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    else if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            if (e.ColumnIndex == 56)
                            {
                                dataGridView1.ReadOnly = false;
                                return;
                            }
                        }
                        else if (e.ColumnIndex == 34)
                        {
                            // Here e.ColumnIndex is 34, so both lines set the same cell. The
                            // second assignment is the one that stays, so the selected cell is
                            // shown in LightSeaGreen.
                            dataGridView1[34, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                            dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightSeaGreen;
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion
        
        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Any key pressed in txtTransport, including Tab or arrow keys, opens the transport list.
        /// The typed letter is passed to the list as its starting text.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem nItem;
                ABM_6.MDI.frmList Ofrm = new ABM_6.MDI.frmList();
                Ofrm.strKeyCode = "Transport";
                Ofrm.Text = "Transport";
                Ofrm.intKeyNo = 12;

                // Key codes 65 to 90 are the letters A to Z, so Keys.ToString() gives the letter
                // itself. For example, pressing b gives KeyCode B (66) and InputText "B".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Ofrm.InputText = e.KeyCode.ToString();
                }
                // This test repeats the one above and then decides the final value. A letter
                // leaves InputText as the letter; any other key sets it to an empty string.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    Ofrm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    Ofrm.InputText = "";
                }


                List<ABM6_Item.Keyword> _Keyword = new List<ABM6_Item.Keyword>();
                _Keyword = Program.ObjKeywordDL.FillList(Ofrm.intKeyNo);
                List<AmisysItem> _List = new List<AmisysItem>();
                for (int i = 0; i < _Keyword.Count; i++)
                {
                    _List.Add(new AmisysItem(_Keyword[i].KeyValue__Z_KeyValue, _Keyword[i].GrpNo__Z_GrpNo));
                }
                Ofrm.Myitems = _List;

                Ofrm.X_Axis = gbWork.Location.X + 115;
                Ofrm.Y_Axis = txtTransport.Location.Y - 5;
                Ofrm.W_Width = 320;
                Ofrm.H_Height = 350;
                // The list is told whether Return opened it. Every other key, letters included,
                // sets the flag to false.
                if (e.KeyCode == Keys.Return) Ofrm.EnterKeyPressed = true;
                else Ofrm.EnterKeyPressed = false;
                Ofrm.ShowDialog();
                nItem = Ofrm.SelItem;
                txtTransport.Text = nItem.Text;
                // After a selection the queued Tab moves focus past txtTransport.
                SendKeys.Send("{TAB}");


            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the rate, HSN code and unit for the chosen item. The item id is stored in
        /// Program.oGlobal.SelectedItemId even when it is 0. ItemRateType from the company INI
        /// selects the account passed to ReadItemInvoice_dt and the rate column. "5" uses account 0
        /// and prefers CRate. "2" uses the customer's id and prefers CRate. "4" uses the agent's id
        /// and prefers CRate. "1" and any other value use account 0 and only IM_PRate1. Example:
        /// with type "2", a CRate of "0" falls back to IM_PRate1.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dtIndex = new DataTable();

                    string RateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");
                    long SalesAccId = 0;
                    // SalesAccId stays 0 in this branch, so CRate comes from the lookup made
                    // without an account.
                    if (RateType == "5")
                    {
                        dtIndex = Program.ObjItemDL.ReadItemInvoice_dt(SalesAccId, alstItem.SelId);

                        // Each pass of these loops reads row 0, so only the first row counts. An
                        // empty table leaves txtRate, the HSN list and the unit unchanged.
                        for (int i = 0; i < dtIndex.Rows.Count; i++)
                        {                        
                                // CRate must parse as a number; empty text, which is what a DBNull
                                // gives, makes double.Parse throw into the catch.
                                if (double.Parse(dtIndex.Rows[0]["CRate"].ToString()) > 0)
                                {
                                    txtRate.Text = dtIndex.Rows[0]["CRate"].ToString();
                                }
                                else
                                {
                                    txtRate.Text = dtIndex.Rows[0]["IM_PRate1"].ToString();
                                }
                        }
                    }

                    else if (RateType == "2")
                    {
                        SalesAccId = alstcustomerNew.SelId;
                        dtIndex = Program.ObjItemDL.ReadItemInvoice_dt(SalesAccId, alstItem.SelId);

                        for (int i = 0; i < dtIndex.Rows.Count; i++)
                        {
                            if (double.Parse(dtIndex.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dtIndex.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dtIndex.Rows[0]["IM_PRate1"].ToString();
                            }
                        }

                    }
                    else if (RateType == "4")
                    {
                        SalesAccId = alstAgent.SelId;
                        dtIndex = Program.ObjItemDL.ReadItemInvoice_dt(SalesAccId, alstItem.SelId);

                        for (int i = 0; i < dtIndex.Rows.Count; i++)
                        {
                            if (double.Parse(dtIndex.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dtIndex.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dtIndex.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (RateType == "1")
                    {
                        dtIndex = Program.ObjItemDL.ReadItemInvoice_dt(SalesAccId, alstItem.SelId);
                        for (int i = 0; i < dtIndex.Rows.Count; i++)
                        {
                            txtRate.Text = dtIndex.Rows[0]["IM_PRate1"].ToString();
                        }

                    }
                    else
                    {
                        dtIndex = Program.ObjItemDL.ReadItemInvoice_dt(SalesAccId, alstItem.SelId);
                        for (int i = 0; i < dtIndex.Rows.Count; i++)
                        {
                            txtRate.Text = dtIndex.Rows[0]["IM_PRate1"].ToString();
                        }
                    }

                    // HSN id and text and the unit name are copied from the first row. IM_HSNId
                    // must parse as a long.
                    for (int i = 0; i < dtIndex.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dtIndex.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dtIndex.Rows[0]["HSNCode"].ToString();

                        cmbUnit.Text = dtIndex.Rows[0]["UnitName"].ToString();
                        // The unit id is compared as text with Program.oGlobal.MtrsUnit. A match
                        // selects cmbPCSMtrs item 1 and anything else selects item 0, so that
                        // combo needs at least two items.
                        if (dtIndex.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        }
                        else
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets position, a 420 by 350 size, the company object, the Haste account group and the
        /// section name on the list before it is shown. The offsets are fixed relative to gbWork,
        /// not to the list's own box.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmGPRDressNew_KeyDown(object sender, KeyEventArgs e)
        {

        }
        /// <summary>
        /// Any key pressed in txtDesign opens the design list from keyword group 60. Only the
        /// letters A to Z seed InputText; other keys leave InputText as the list sets it by
        /// default.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem nItem;
                ABM_6.MDI.frmList Ofrm = new ABM_6.MDI.frmList();
                Ofrm.strKeyCode = "DesignNo";
                Ofrm.intKeyNo = 60;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Ofrm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> _Keyword = new List<ABM6_Item.Keyword>();
                _Keyword = Program.ObjKeywordDL.FillList(Ofrm.intKeyNo);
                List<AmisysItem> _List = new List<AmisysItem>();
                for (int i = 0; i < _Keyword.Count; i++)
                {
                    _List.Add(new AmisysItem(_Keyword[i].KeyValue__Z_KeyValue, _Keyword[i].GrpNo__Z_GrpNo));
                }
                Ofrm.Myitems = _List;

                Ofrm.X_Axis = gbWork.Location.X + 275;
                Ofrm.Y_Axis = gbWork.Location.Y + 505;
                Ofrm.W_Width = 300;
                Ofrm.H_Height = 350;
                if (e.KeyCode == Keys.Return) Ofrm.EnterKeyPressed = true;
                else Ofrm.EnterKeyPressed = false;
                Ofrm.ShowDialog();
                nItem = Ofrm.SelItem;
                txtDesign.Text = nItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Computes the next invoice number and fills the number fields. The prefix comes from the
        /// selected sales account's AM_Prefix, or "PR" when that is empty. With date-wise
        /// numbering, the month and day of dtpDate are passed; otherwise both are 0. The raw number
        /// goes to txtInvNo, and GetInvoiceNumber formats it for txtInvoiceNo under the
        /// "PurchaseGInvoiceNew" section and the date. Errors are shown but, unlike the other
        /// handlers, not logged.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // A null SelectedItem makes dr.Row throw here, before any field changes.
                DataRowView dr = (DataRowView)cmbSales.SelectedItem;
                DataRow d = dr.Row;
                string Prefix = d["AM_Prefix"].ToString();
                txtPrefix.Text = Prefix;

                if (Prefix == "")
                {
                    Prefix = "PR";
                }
                // The text box ends with the defaulted prefix, and that text is what is passed as
                // the numbering prefix.
                txtPrefix.Text = Prefix;


                string pre = txtPrefix.Text;
                // cmbtaxtype must have a selection whose value parses as a long.
                long TypeId = long.Parse(cmbtaxtype.SelectedValue.ToString());
                int intDay = 0;
                int intMonth = 0;
                if (blnDateWiseNumber)
                {
                    intMonth = dtpDate.Value.Month;
                    intDay = dtpDate.Value.Day;
                }
                int intRetVal = 0;
                if (cmbSales.SelectedValue != null)
                    intRetVal = int.Parse(cmbSales.SelectedValue.ToString());
                // intRetVal stays 0 when cmbSales has no SelectedValue.
                int inv = ObjPurchaseDL.GetInvNoTypeWise_bysalesAccId(intRetVal, pre, "", TypeId, intMonth, intDay);
                txtInvNo.Text = inv.ToString();
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(inv, "PurchaseGInvoiceNew", dtpDate.Value);
               // AutoBaleNo defaults to "F", so the bale number is copied from the formatted
               // invoice number only when the INI sets "T".
               string  StrBaleNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "AutoBaleNo", "F");
                if (StrBaleNo == "T" )
                {
                    txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                }
               // ChallanNo defaults to "T", so unless the INI turns it off the challan gets the
               // raw number. For example, inv 17 puts "17" in both txtInvNo and txtChallanNo.
               string StrChallan = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "ChallanNo", "T");
                if (StrChallan == "T")
                {
                    txtChallanNo.Text = inv.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// Any key pressed in txtDeliveryAt opens the "City" list from keyword group 2, placed at a
        /// fixed offset from gbWork. A letter key seeds the search, as in the design handler.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem nItem;
                ABM_6.MDI.frmList Ofrm = new ABM_6.MDI.frmList();
                Ofrm.strKeyCode = "City";
                Ofrm.intKeyNo = 2;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Ofrm.InputText = e.KeyCode.ToString();
                }


                List<ABM6_Item.Keyword> _Keyword = new List<ABM6_Item.Keyword>();
                _Keyword = Program.ObjKeywordDL.FillList(Ofrm.intKeyNo);
                List<AmisysItem> _List = new List<AmisysItem>();
                for (int i = 0; i < _Keyword.Count; i++)
                {
                    _List.Add(new AmisysItem(_Keyword[i].KeyValue__Z_KeyValue, _Keyword[i].GrpNo__Z_GrpNo));
                }
                Ofrm.Myitems = _List;

                Ofrm.X_Axis = gbWork.Location.X + 650;
                Ofrm.Y_Axis = gbWork.Location.Y + 45;
                Ofrm.W_Width = 300;
                Ofrm.H_Height = 350;
                if (e.KeyCode == Keys.Return) Ofrm.EnterKeyPressed = true;
                else Ofrm.EnterKeyPressed = false;
                Ofrm.ShowDialog();
                nItem = Ofrm.SelItem;
                txtDeliveryAt.Text = nItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only the digits 0 to 9 and Backspace (char 8) get through; setting Handled drops every
        /// other character. For example, '5' is kept and '.' or '-' is dropped. txtInvNo below uses
        /// the same rule.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else e.Handled = false;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else e.Handled = false;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Chooses the key filter for the cell being edited. DataGridView reuses its editing
        /// control between cells, so both handlers are removed first; without that, filters would
        /// pile up from earlier cells. Column 3 then allows all keys and column 34 gets
        /// CheckKeyDigitForInvoice.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int iRow = dataGridView1.Rows.Count;
                int ColIndex = cell.ColumnIndex;
                int RowIndex = cell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // ColIndex 34 is checked first, so column 34 never reads column 10. For other
                // cells that are not in the last row, column 10 must hold a value; a null there
                // makes ToString throw into the catch.
                if (ColIndex == 34 || RowIndex == (iRow - 1) || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    if (ColIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (ColIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }

                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbSales_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        private void cmbSales_Click(object sender, EventArgs e)
        {

        }
        private void cmbSales_Leave(object sender, EventArgs e)
        {
        }
        private void cmbSales_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// When an agent is chosen, fills the commission percent from that agent's account. An
        /// empty or DBNull AD_Comm leaves the previous value in the box. The account read must
        /// return at least one row, or Rows[0] throws into the catch.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long SelectedId = alstAgent.SelId;
                if (SelectedId > 0)
                {
                    DataTable AgentList = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(SelectedId, ref AgentList);

                    if (AgentList.Rows[0]["AD_Comm"] != null && AgentList.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = AgentList.Rows[0]["AD_Comm"].ToString();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// A change of invoice date also sets the challan, LR and order dates to it. It gets a new
        /// number only under date-wise numbering, because the date then feeds into Get_InvNo.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                
                    dtpChallanDate.Value = dtpDate.Value;
                    dtpLrDate.Value = dtpDate.Value;
                    dtpOrderDate.Value = dtpDate.Value;
                
                if (blnDateWiseNumber)
                {
                    Get_InvNo();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the globally shared customer, item, supplier and agent selections. It also puts a
        /// fresh form in Program.frmZGPurchaseReturnNew, so the next opening runs the
        /// first-activation setup again.
        /// </summary>
        private void frmGPRDressNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGPurchaseReturnNew = new frmGPRDressNew();
        }
        /// <summary>
        /// ItemLeave defaults to "T", so leaving the item list sends focus to txtPcs unless the INI
        /// turns this off.
        /// </summary>
        private void alstItem_Leave(object sender, EventArgs e)
        {
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }
        /// <summary>
        /// Unlike the other key handlers, the three GST percent handlers have no try/catch, so an
        /// exception from KeyPressValidation is not caught here.
        /// </summary>
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstper, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }
    }

}
