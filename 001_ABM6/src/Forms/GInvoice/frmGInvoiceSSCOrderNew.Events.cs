/*
 * Handles the user-interface events of an invoice-entry form that can be linked to a sales order.
 * Several text boxes and buttons open the modal frmList picker, filled from a numbered keyword
 * list, and copy the chosen text back into the box. Key filters limit what numeric boxes and grid
 * cells accept. Choosing an item fills rate, HSN code and unit through ReadItemInvoice_dt, with
 * the rate source set by an INI rate type, and choosing an agent fills the commission. The
 * handlers share SaveFlag, the Program.oGlobal selected ids and company INI settings, and grid
 * editing depends on column 10 of a row holding "I".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ABM_6.Forms.Account;
using ABM_6.Forms.Utilites;
using ABM_6.Forms.Invoice;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceSSCOrderNew : Form
    {
        /// <summary>
        /// Set after the first activation so AddColumns and Clear_Controls run once per form
        /// instance; the fresh instance that FormClosed creates starts with it false again.
        /// </summary>
        private bool blnColumnsAdded = false;

        /// <summary>
        /// Runs on every activation. The columns are added and the controls cleared only on the
        /// first; the rest, including focus, is applied again each time the form comes back to the front.
        /// </summary>
        private void frmGInvoiceSSCOrderNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme, user-right status and the Esc-key cancel button are applied again on each
                // activation, not just the first.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                if (!blnColumnsAdded)
                {
                    AddColumns();
                    Clear_Controls();
                    blnColumnsAdded = true;
                }
                Fill_PrintPreview_CheckBox();
                // Company INI switch with default "F"; when it is "T", the customer picker is
                // locked while an existing invoice is edited.
                string CustmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "custmoreFlag", "F");
                // New invoices start at the customer picker; any other SaveFlag starts at the LR
                // number box, and only the CustmoreFlag decides whether the customer can still be
                // changed.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }

                else
                {
                    if (CustmoreFlag == "T")
                    {
                        alstcustomerNew.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                        txtLrNo.Focus();
                    }


                }
                // Total and P are made editable and restyled on every activation, so any earlier
                // disabling of them does not survive a return to the form.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // Checked again on each activation, so if the user unchecked it, that choice is
                // lost when the form comes back to the front.
                ChkWithAddress.Checked = true;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Each catch block in this file builds the same message from the form name, method
                // name, exception message and source. It shows the message, writes it to the
                // exception log, and leaves the form open.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Pieces input goes through the shared KeyPressValidation routine, which the rate
                // and agent commission boxes also use.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {

                // Picker for keyword list 12 under the key code Transport; txtTransport_KeyDown
                // opens the same list when the user types.
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "Transport";
                objfrmList.Text = "Transport";
                objfrmList.intKeyNo = 12;
                List<ABM6_Item.Keyword> LstList = new List<ABM6_Item.Keyword>();
                LstList = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> mItems = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem of its value and group number, in the order
                // FillList returns them; an empty list gives an empty picker.
                for (int i = 0; i < LstList.Count; i++)
                {
                    mItems.Add(new AmisysItem(LstList[i].KeyValue__Z_KeyValue, LstList[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = mItems;
                // The picker sits 20 to the right of the transport box, level with its top, in a
                // 320 by 350 window.
                objfrmList.X_Axis = txtTransport.Location.X + 20;
                objfrmList.Y_Axis = txtTransport.Location.Y;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;
                // ShowDialog blocks until the picker closes; the text of the selected item then
                // replaces the box's text.
                objfrmList.ShowDialog();
                AmisysItem asd = objfrmList.SelItem;
                txtTransport.Text = asd.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {

                // Keyword list 11 under the key code DeliveryAt, with no window title set; typing
                // in the box goes through txtDeliveryAt_KeyDown, which uses list 2 instead.
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "DeliveryAt";
                objfrmList.intKeyNo = 11;
                List<ABM6_Item.Keyword> LstList = new List<ABM6_Item.Keyword>();
                LstList = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> mItems = new List<AmisysItem>();
                for (int i = 0; i < LstList.Count; i++)
                {
                    mItems.Add(new AmisysItem(LstList[i].KeyValue__Z_KeyValue, LstList[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = mItems;
                objfrmList.X_Axis = txtDeliveryAt.Location.X + 20;
                objfrmList.Y_Axis = txtDeliveryAt.Location.Y;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;
                objfrmList.ShowDialog();
                AmisysItem asd = objfrmList.SelItem;
                txtDeliveryAt.Text = asd.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all on entry lets a typed value replace the old one instead of being
                // added to it; the rate, challan and LR boxes do the same.
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceSSCOrderNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Char 13 is Enter; sending Tab turns Enter into a move to the next control.
                if (e.KeyChar == 13)
                    SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_ShowList()
        {
            try
            {
                // The item list opens at fixed offsets from the gbWork group box.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // Item search is limited to the group chosen in cmbGroup, so cmbGroup must hold a
                // selected AmisysItem when the list opens.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // Read as a string with default "false" and passed to the list unchanged.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The grid is locked on every cell entry and opened again only by one of the two
                // cases below, so any other cell stays read-only.
                dataGridView1.ReadOnly = true;
                // The last row is never opened for editing.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    // Example: with 6 rows, entering column 0 of row 4 unlocks the grid; any other
                    // column of row 4 falls through to the I-row rule.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    // The rest applies only when column 10 holds "I"; null or empty leaves the
                    // grid locked.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                            {
                                dataGridView1[28, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[29, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[40, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[46, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[48, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[50, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;

                                // Painted after the pink pass so the current cell stands out from
                                // the row's other editable cells.
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                                return;
                            }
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

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "Transport";
                objfrmList.Text = "Transport";
                objfrmList.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z, and the letter seeds the picker's
                // search text. The second test checks KeyCode the same way and clears the text for
                // any other key, so it alone decides InputText. Any key that reaches this handler
                // opens the picker.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {

                    objfrmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objfrmList.InputText = "";
                }
                List<ABM6_Item.Keyword> LstList = new List<ABM6_Item.Keyword>();
                LstList = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);
                List<Weldano.AmisysItem> mItems = new List<AmisysItem>();
                for (int i = 0; i < LstList.Count; i++)
                {
                    mItems.Add(new AmisysItem(LstList[i].KeyValue__Z_KeyValue, LstList[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = mItems;
                // Placed relative to gbWork horizontally and just above the transport box
                // vertically.
                objfrmList.X_Axis = gbWork.Location.X + 115;
                objfrmList.Y_Axis = txtTransport.Location.Y - 5;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;

                // Tells the picker whether Enter opened it.
                if (e.KeyCode == Keys.Enter)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;

                objfrmList.ShowDialog();
                AmisysItem asd = objfrmList.SelItem;
                txtTransport.Text = asd.Text;
                // After the choice is written, Tab moves focus to the next control.
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The item id goes to the global value before the check, so an id of 0 or below is
                // stored there as well.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // Rate type comes from the SalesInvoiceNew section with default "1". It
                    // decides which id goes with the item id to ReadItemInvoice_dt.
                    string strrateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long Id = 0;
                    // Type 5 passes the rate list chosen in cmbratelist, type 2 the customer and
                    // type 4 the agent. Type 1 and any other value pass 0.
                    if (strrateType == "5")
                    {
                        Id = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        // The loop reads row 0 on every pass, so it acts as one check when rows
                        // come back and changes nothing when none do.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // A positive CRate wins; otherwise the item's IM_SRate1 is used.
                            // Example: CRate "0" with IM_SRate1 "120" gives a rate of 120. A CRate
                            // that Double.Parse cannot read throws, and the catch block reports
                            // it.
                            if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (strrateType == "2")
                    {
                        Id = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }

                    else if (strrateType == "4")
                    {
                        Id = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (strrateType == "1")
                    {
                        // Id is still 0 here, so no rate list or account is sent with the item.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Id, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }

                    // For any rate type, the HSN id, HSN text and unit name come from the first
                    // returned row. With no rows they keep their previous values.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = Int64.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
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

        private void alstHaste_ShowList()
        {
            try
            {
                // The list opens at fixed offsets from gbWork in a 420 by 350 window.
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                // Limits the list to the account group held in GrpHaste and names a fixed settings
                // section for the list.
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceSSCOrderNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                // Typing here opens the City list, keyword list 2, while the DeliveryAt button
                // opens list 11.
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "City";
                objfrmList.intKeyNo = 2;
                // Only letters seed the search text. There is no else branch, so for other keys
                // InputText keeps the value frmList starts with.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)

                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> LstList = new List<ABM6_Item.Keyword>();
                LstList = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);
                List<Weldano.AmisysItem> mItems = new List<AmisysItem>();
                for (int i = 0; i < LstList.Count; i++)
                {
                    mItems.Add(new AmisysItem(LstList[i].KeyValue__Z_KeyValue, LstList[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = mItems;
                // Fixed offsets from gbWork, in a window 300 wide.
                objfrmList.X_Axis = gbWork.Location.X + 650;
                objfrmList.Y_Axis = gbWork.Location.Y + 45;
                objfrmList.W_Width = 300;
                objfrmList.H_Height = 350;

                if (e.KeyCode == Keys.Enter)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;

                objfrmList.ShowDialog();
                AmisysItem asd = objfrmList.SelItem;
                txtDeliveryAt.Text = asd.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Accepts the digits 0 to 9 and backspace (char 8) and drops every other key.
                // Example: '7' is accepted, while '.' and '-' are dropped, so only whole
                // non-negative day counts can be typed.
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same digit-and-backspace filter as the payment days box, applied to the invoice
                // number.
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Attaches per-column key filters to the editing control. Column 3 accepts any key and
        /// column 34 accepts invoice digits. The filters of an earlier edit are removed first, as
        /// the grid reuses its editor.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell CurrCell = this.dataGridView1.CurrentCell;
                int TotalRow = dataGridView1.Rows.Count;
                int ColumnIndex = CurrCell.ColumnIndex;
                int Rowindex = CurrCell.RowIndex;
                // The grid reuses its editing control, so both filters are removed first to stop
                // them stacking. Removing a handler that is not attached has no effect.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // The tests run left to right, so for column 34 or the last row, column 10 is not
                // read. Column 3 gets AllowAll only on the last row or a row whose column 10 is
                // not "I". Column 34 gets the invoice-digit filter on any row, and other cells get
                // no filter.
                if (ColumnIndex == 34 || Rowindex == TotalRow - 1 || dataGridView1[10, Rowindex].Value.ToString() != "I")
                {
                    if (ColumnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (ColumnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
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

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Agent commission input uses the same shared KeyPressValidation routine as pieces
                // and rate.
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // The agent id goes to the global value before the id is checked, as with the item
                // id.
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;
                long AccountID = alstAgent.SelId;
                if (AccountID > 0)
                {
                    DataTable dt = new DataTable();
                    // dt is filled by reference with the account's data. Only a non-empty AD_Comm
                    // overwrites the commission box, so a blank value keeps what was already
                    // there.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AccountID, ref dt);
                    if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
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


        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Challan, LR and order dates follow the invoice date on every change and
                // overwrite any date picked for them before; the challan date handler is empty, so
                // nothing runs after it.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void frmGInvoiceSSCOrderNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Selected customer, item, supplier and agent ids are set back to 0 when the form
            // closes, so code that reads them afterwards finds no selection.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A new instance that has not yet been shown replaces the closed one in Program, so
            // the next opening runs the first-activation setup again.
            Program.frmZGInvoiceNew = new frmGInvoiceSSCOrderNew();
        }

        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Picker for keyword list 101 under the key code DeliveryBy, with the same letter
                // seeding and Enter flag as the transport picker.
                ABM_6.MDI.frmList objfrmList = new ABM_6.MDI.frmList();
                objfrmList.strKeyCode = "DeliveryBy";
                objfrmList.Text = "DeliveryBy";
                objfrmList.intKeyNo = 101;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)

                {
                    objfrmList.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {

                    objfrmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objfrmList.InputText = "";
                }
                List<ABM6_Item.Keyword> LstList = new List<ABM6_Item.Keyword>();
                LstList = Program.ObjKeywordDL.FillList(objfrmList.intKeyNo);
                List<Weldano.AmisysItem> mItems = new List<AmisysItem>();
                for (int i = 0; i < LstList.Count; i++)
                {
                    mItems.Add(new AmisysItem(LstList[i].KeyValue__Z_KeyValue, LstList[i].GrpNo__Z_GrpNo));
                }
                objfrmList.Myitems = mItems;
                // Uses the same coordinates as the transport picker, including the transport box's
                // vertical position.
                objfrmList.X_Axis = gbWork.Location.X + 115;
                objfrmList.Y_Axis = txtTransport.Location.Y - 5;
                objfrmList.W_Width = 320;
                objfrmList.H_Height = 350;

                if (e.KeyCode == Keys.Enter)
                    objfrmList.EnterKeyPressed = true;
                else
                    objfrmList.EnterKeyPressed = false;

                objfrmList.ShowDialog();
                AmisysItem asd = objfrmList.SelItem;
                txtDeliveryBy.Text = asd.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            // Every change to the transport text overwrites DeliveryBy, including a pick from the
            // transport picker, so a DeliveryBy value only stays if it is set after transport.
            txtDeliveryBy.Text = txtTransport.Text.ToString();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
            // INI switch ItemLeave, default "T", sends focus to pieces when the item list loses
            // focus.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }

        private void btnOrder_Click(object sender, EventArgs e)
        {
           
            // frm gets the customer id and the order prefix (SalesOrderNew Prefix, default "O")
            // before the customer check, so both are set even when the check fails.
            frm.CustId = alstcustomerNew.SelId;
            string strQuotePrefix = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesOrderNew", "Prefix", "O");
            frm.Type = strQuotePrefix;
            // A customer SelId of 0 or below stops here with a warning and returns focus to the
            // customer picker.
            if (alstcustomerNew.SelId <= 0)
            {
                MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstcustomerNew.Focus();
            }
            else
            {
                // In edit mode frm also gets the current order id and invoice id.
                if (SaveFlag == "Edit")
                {
                    frm.EditOrderId = EditOrderId;
                    frm.EditITID = EditId;
                }
                frm.ShowDialog();
                // A positive SelectedOrderId means an order was chosen; otherwise the order fields
                // keep their values.
                if (frm.SelectedOrderId > 0)
                {
                    // SelectedOrderId is stored before the number is written, so
                    // txtOrderNo_TextChanged sees the new id. Clearing first also raises
                    // TextChanged for the empty text when a number was there before.
                    txtOrderNo.Text = "";
                    SelectedOrderId = frm.SelectedOrderId;
                    txtOrderNo.Text = frm.SelectedOrderNo;
                    // The box is disabled so the linked order number cannot be typed over.
                    txtOrderNo.Enabled = false;
                }
            }
        }

        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            // Only new invoices refill the grid from the order on each text change; in edit mode
            // this handler does nothing.
            if (SaveFlag == "New")
            {
                Fillgv_AgainOrder();
            }
        }
    }
}
